using Encryption;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using Microsoft.Win32;
using License = Encryption.License;

namespace MasterMapper {
	// *************************************************************************************
	//
	// --- Main -----------------------------------------------------------------
	//
	// *************************************************************************************
	public partial class MainWindow : Window, INotifyPropertyChanged {

		// --- Local Vars ------------------------------------------------------------------------

		public string SW_Handoff = "error";

		private readonly string s_Work;
		private readonly string s_Base;
		private bool firstRun = true;
		private data_header data_header;
		private bool mIsLicenced = true;
		private bool m_DEVICE_active = true;
		private bool m_RATEGROUP_active = false;
		private bool m_WRITE_active = false;
		private bool m_READ_active = false;
		private readonly bool m_IsSCS = false;
		private string m_MapFileName = "eMSRp1Sec2_02_00_RELEASE_0311_r2";
		private bool m_PackageIsSet = false;

		// --- Ctor ------------------------------------------------------------------------------
		public MainWindow() {
			InitializeComponent();



			// --- Set work directory ---
			s_Work = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "MasterMapper");

			// --- Set base directory ---
			s_Base = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

			m_IsSCS = false;

			// When present, the first line of this file, trimmed, becomes SW_Handoff, which is
			// shown in the Info dialog. Otherwise "error" remains.
			string updateFile = System.IO.Path.Combine(s_Base, "update_directory.txt");
			if (System.IO.File.Exists(updateFile)) {
				StreamReader pFileRead = new StreamReader(System.IO.File.OpenRead(updateFile));
				SW_Handoff = pFileRead.ReadLine().Trim();
				pFileRead.Close();
			}

			// --- Set license status ---
			mIsLicenced = License.VerifyLicense();


			// Needed to bind data of this class (status).
			DataContext = this;

			// bind actions from edit_tools to main_window
			inputDEVICE.Callback_from_editor = Action_from_DEVICE_editor;
			inputRATEGROUP.Callback_from_editor = Action_from_RATEGROUP_editor;
			inputWRITE.Callback_from_editor = Action_from_WRITE_editor;
			inputREAD.Callback_from_editor = Action_from_READ_editor;

			// bind actions from liste_tools to main_window
			listDEVICE.Callback_from_list = Action_from_DEVICE_list;
			listRATEGROUP.Callback_from_list = Action_from_RATEGROUP_list;
			listWRITE.Callback_from_list = Action_from_WRITE_list;
			listREAD.Callback_from_list = Action_from_READ_list;

			// Bind function to get a database base (needed to make tooltips).
			data_base.Callback_from_data_base = Action_from_data_base;


			// New data base.
			data_header = new data_header();

		}

		// --- Make Map File ---------------------------------------------------------------------
		private void MakeMapFile(string pPathMaster) {
			// The header is rebuilt on every save. Protocol "SM" and version "1.7" are fixed, and
			// the header's application, handoff and release fields are taken from the currently
			// selected package.
			data_header = new data_header {
				protocol = "SM",
				version = "1.7",
				application = Application,
				handoff = Handoff,
				release = Release,
				comment = this.Comment,
				size_DEVICE = listDEVICE.Items.Count(),
				size_RATEGROUP = listRATEGROUP.Items.Count()
			};
			
			// The header counts only WRITE and READ entries whose Grouplength does not start with
			// "NUL". Fileparser still receives all items.
			int count = 0;
			foreach (dynamic lItem in listWRITE.Items) {
				if (!lItem.Grouplength.value.StartsWith(Constants.false_identifier_Grouplength)) {
					count++;
				}
			}
			data_header.size_WRITE = count;
			count = 0;
			foreach (dynamic lItem in listREAD.Items) {
				if (!lItem.Grouplength.value.StartsWith(Constants.false_identifier_Grouplength)) {
					count++;
				}
			}
			data_header.size_READ = count;
			Fileparser.write(pPathMaster, data_header, listDEVICE.Items, listRATEGROUP.Items, listWRITE.Items, listREAD.Items);
		}

		// --- Check Timing Rate on device -------------------------------------------------------
		private List<string> CheckLoad() {
			List<string> result = new List<string>();

			// Marker for rates that cannot be turned into seconds. It is negative so that WRITE
			// and READ entries using such a group can be detected with period < 0.
			double cannotInterpreted = -999;
			// Write periods below this are raised to it before the load is summed, so a group with
			// rate 0 or a negative (uninterpretable) rate still counts as a 0.025 s period. One
			// such entry adds 1/0.025/25 = 1.6, which is 160 % load.
			double idealPeriod = 0.025;   // Idealization because ECO2 rate is still 40ms
			// A device's summed load above this is reported with "Add more groups!". Each entry
			// adds 1/period/25, so a 0.1 s period adds 0.4 (40 %) and two of them reach 0.8, which
			// is over the limit.
			double loadLimit = 0.75;      // Teoretisch too much, withoud CAN messages (100/0.025/(1000/2))

			// Collect all device numbers and initialize rated timing and admisible array.
			Dictionary<int, double> timinglist = new Dictionary<int, double>();
			Dictionary<int, Boolean> admislist = new Dictionary<int, bool>();
			foreach (data_DEVICE lDev in listDEVICE.Items) {
				timinglist[lDev.Number.value_asInt] = 0;
				admislist[lDev.Number.value_asInt] = true;
			}

			// Associate the number from the group with its rate.
			Dictionary<int, double> ratelist = new Dictionary<int, double>();
			foreach (data_RATEGROUP lGrp in listRATEGROUP.Items) {
				// Integer ("I") and float ("F") rates are parsed with the invariant culture. A value
				// that does not parse throws FormatException.
				switch (lGrp.Rate.type_shortcut) {
					case "I":
					case "F":
						ratelist[lGrp.Number.value_asInt] = Double.Parse(lGrp.Rate.value, System.Globalization.CultureInfo.InvariantCulture); break;
					case "NUL":
						ratelist[lGrp.Number.value_asInt] = cannotInterpreted; break;
					default:
						ratelist[lGrp.Number.value_asInt] = cannotInterpreted; break;
				}
			}

			// Sum up rated timings of WRITE listis.
			foreach (data_WRITE lWri in listWRITE.Items) {
				// Entries whose Grouplength starts with "NUL" carry no load and are skipped,
				// matching the counts written into the header by MakeMapFile.
				if (!lWri.Grouplength.value.StartsWith(Constants.false_identifier_Grouplength)) {
					double period = ratelist[lWri.Ratenumber.value_asInt];
					if (period < 0) {
						// The device is flagged. Its load line then omits the warning text even
						// when the sum exceeds the limit.
						admislist[lWri.Devicenumber.value_asInt] = false;    // cannot calculate timing
					}
					if (period < idealPeriod) {
						period = idealPeriod;
					}
					double load = 1 / period / 25;
					timinglist[lWri.Devicenumber.value_asInt] += load;
				}
			}

			// Sum up rated timings of READ lists.
			foreach (data_READ lRead in listREAD.Items) {
				if (!lRead.Grouplength.value.StartsWith(Constants.false_identifier_Grouplength)) {
					double period = ratelist[lRead.Ratenumber.value_asInt];
					if (period < 0) {
						admislist[lRead.Devicenumber.value_asInt] = false;    // cannot calculate timing
					}
					// Zero and the negative (uninterpretable) marker are replaced. A 0.01 s period
					// adds 1/0.01/25 = 4, which is 400 %.
					if (period <= 0) {
						period = 0.01;  // Idealization because ECO does not insert fast enough.
					}
					double load = 1 / period / 25;
					timinglist[lRead.Devicenumber.value_asInt] += load;
				}
			}

			// Warn all devices with too high rated loads.
			foreach (data_DEVICE lDev in listDEVICE.Items) {
				int i = lDev.Number.value_asInt;
				if (admislist[i] == false) {
					// The percentage is truncated toward zero by the int cast, so 0.759 is shown
					// as 75 %.
					result.Add("Device " + i + " has load of (" + (int)(100 * timinglist[i]) + "%) theoretic bus load");
				} else if (timinglist[i] > loadLimit) {
					result.Add("Device " + i + " has (" + (int)(100 * timinglist[i]) + "%) theoretic bus load - Add more groups!");
				} else {
					result.Add("Device " + i + " has (" + (int)(100 * timinglist[i]) + "%) theoretic bus load");		// Don't warn at all.
				}
			}

			return result;
		}

		// --- Menu informations -----------------------------------------------------------------
		/**
		 * Select a new package resource
		 */
		private void menuSelectPackage_Click(object sender, RoutedEventArgs e) {

			// Set path from file open dialog
			string pPathPackage = "";

			// Hackisch: Prevent first message if started with package.
			if (firstRun) {
				firstRun = false;
			} else {
				// Confirm to use selected package resource.
				if (MessageBox.Show("Are you sure you want to select new package?", "Warning", MessageBoxButton.OKCancel) != MessageBoxResult.OK) {
					return;
				}
			}

			// Check if it has been set on command line
			if (pPathPackage == "") {

				OpenFileDialog m_browse_dialog = new OpenFileDialog() {
					Filter = "Package (*.zip)|*.zip",
					FilterIndex = 1,
					RestoreDirectory = true
				};

				if (m_browse_dialog.ShowDialog() == true) {
					pPathPackage = m_browse_dialog.FileName;
				}
			}

			// check if browsing has been cancelled
			if (pPathPackage != "") {

				// Put the package into the running directory if possible (read only directory problem).
				// The package is copied into the temp work folder. A non-empty return string is an
				// error message and aborts the selection before any manager is initialised.
				string S = ManagerArchive.Extract(pPathPackage, s_Work, true);
				if (S != "") {
					MessageBox.Show(S, "Warning", MessageBoxButton.OK);
					return;
				}

				// Check license restrictions against: more than one device.
				bool mLicensed = false;
				// ParseManagers.Init receives true only when license verification failed at
				// startup.
				if (!mIsLicenced) {
					mLicensed = true;
				}

				// Check license and read package
				if (!(ParseManagers.Init(mLicensed))) {
					S = "Cannot init all managers, because there is no license.";
					MessageBox.Show(S, "Warning", MessageBoxButton.OK);
					return;
				}
				// Set only after ParseManagers.Init succeeded. Enabling PackageIsSet unlocks the
				// menus and views bound to it.
				PackageIsSet = true;

				// Inform user about selected package.
				ManagerValuesEnum.init();
				inputDEVICE.InitManagers();
				inputRATEGROUP.InitManagers();
				inputWRITE.InitManagers();
				inputREAD.InitManagers();

				NotifyPropertyChanged("Packageversion");
				NotifyPropertyChanged("Application");
				NotifyPropertyChanged("Release");
				NotifyPropertyChanged("Comment");

			}
		}

		/**
		 * Load an existing mapper file and fill up GUI
		 */
		private void menuLoadExistingMasterMapper_Click(object sender, RoutedEventArgs e) {
			string pFile = "";

			// Check if it has been set on command line
			if (pFile == "") {

				OpenFileDialog m_browse_dialog = new OpenFileDialog() {
					Filter = "eMSR mapper (*.eMSR)|*.eMSR",
					FilterIndex = 1,
					RestoreDirectory = true
				};

				if (m_browse_dialog.ShowDialog() == true) {
					pFile = m_browse_dialog.FileName;
				}
			}

			// check if browsing has been cancelled
			if (pFile != "") {

				data_header pHeader;
				List<object> pDEVICE, pRATEGROUP, pWRITE, pREAD;
				Fileparser.parse(pFile, 
					false, 
					out pHeader, 
					out pDEVICE, 
					out pRATEGROUP, 
					out pWRITE, 
					out pREAD);

				// A handoff mismatch only asks for confirmation. Cancel leaves the current data
				// untouched.
				if (pHeader.handoff != Handoff) {
					// Inform about check status.
					if (MessageBox.Show("eMSR mapper is from application: \""
						+ pHeader.application + "\" with handoff version: \"" + pHeader.handoff + "\".\n The user is exchanging mapper data to application: \"" 
						+ Application + "\" with handoff version: \"" + Handoff + "\".\n"
						+ "Are you sure you want to load?"
						, "Warning", MessageBoxButton.OKCancel) != MessageBoxResult.OK) {
						return;
					}
				}

				// take over new data
				data_header = pHeader;
				NotifyPropertyChanged("Comment");
				data_header.handoff = Handoff;
				data_header.application = Application;
				data_header.release = Release;
				data_header.version = "1.7";

				// Each list is assigned and then redrawn. Items alone does not update the view.
				listDEVICE.Items = pDEVICE;
				listDEVICE.Redraw();
				listRATEGROUP.Items = pRATEGROUP;
				listRATEGROUP.Redraw();
				listWRITE.Items = pWRITE;
				listWRITE.Redraw();
				listREAD.Items = pREAD;
				listREAD.Redraw();
			}
		}

		/**
		 * Save master mapper as
		 */
		private void menu_SaveMasterMapperAs_Click(object sender, RoutedEventArgs e) {
			SaveFileDialog m_save_dialog = new SaveFileDialog() {
				Filter = "eMSR mapper (*.eMSR)|*.eMSR",
				FilterIndex = 1,
				RestoreDirectory = true
			};

			if (m_save_dialog.ShowDialog() == true) {
				MakeMapFile(m_save_dialog.FileName);
			}
		}


		private void menu_CircularBufferRead_Click(object sender, RoutedEventArgs e) {
			// Without a license only a single device may be exported.
			if (mIsLicenced == false) {
				if (listDEVICE.Items.Count > 1) {
					System.Windows.MessageBox.Show("A current master list with more than 1 device needs a purchased Master Mapper license!", "Information", MessageBoxButton.OK);
					return;
				}
			}

			// Each loop returns on the first invalid item, so at most one message is shown. DEVICE
			// is checked first, then RATEGROUP, WRITE and READ.
			foreach (object dev in listDEVICE.Items.Where(x => ((data_DEVICE)x).IsOK == false)) {
				System.Windows.MessageBox.Show("DEVICE is not valid! The data with red background needs to be cured first.", 
					"Information", 
					MessageBoxButton.OK
					);
					return;
			}

			foreach (object rate in listRATEGROUP.Items.Where(x => ((data_RATEGROUP)x).IsOK == false)) {
				System.Windows.MessageBox.Show("RATEGROUP is not valid! The data with red background needs to be cured first."
					, "Information"
					, MessageBoxButton.OK
					);
					return;
			}

			foreach (object wrte in listWRITE.Items.Where(x => ((data_WRITE)x).IsOK == false)) {
				System.Windows.MessageBox.Show("WRITE is not valid! The data with red background needs to be cured first."
					, "Information"
					, MessageBoxButton.OK
					);
					return;
			}

			foreach (object read in listREAD.Items.Where(x => ((data_READ)x).IsOK == false)) {
				System.Windows.MessageBox.Show("READ is not valid! The data with red background needs to be cured first."
					, "Information"
					, MessageBoxButton.OK
					);
					return;
			}


			// Check for valid string lengths of WRITE and READ ==> vehicle config!
			if (listWRITE.CheckValidity().Count() != 0) {
				System.Windows.MessageBox.Show("Not passed: Vehicle configuration length test (must be a multiple of 8 bits)!", "Information", MessageBoxButton.OK);
				return;
			}
			if (listREAD.CheckValidity().Count() != 0) {
				System.Windows.MessageBox.Show("Not passed: Vehicle configuration length test (must be a multiple of 8 bits)!", "Information", MessageBoxButton.OK);
				return;
			}

			// Check for invalid MAP hame.
			if (MapFileName.Contains(" ")) {
				System.Windows.MessageBox.Show("Not passed: No spaces allowed in Mapfilename!", "Information", MessageBoxButton.OK);
				return;
			}
			if (MapFileName == "") {
				System.Windows.MessageBox.Show("Not passed: Please set a Mapfilename!", "Information", MessageBoxButton.OK);
				return;
			}

			// Show rated loading result.
			List<string> result = CheckLoad();
			if (result.Count > 0) {
 				string msg = "";
				foreach (string l in result) {
					msg += l + "\n";
				}
 				System.Windows.MessageBox.Show(msg, "Information", MessageBoxButton.OK);
			}

			// Export to zipped Circular Buffer package.
			SaveFileDialog m_save_dialog = new SaveFileDialog() {
				Filter = "Zip files (*.zip)|*.zip",
				FilterIndex = 1,
				RestoreDirectory = true
			};
			
			if (m_save_dialog.ShowDialog() == true) {

				// Make the map file.
				string path = System.IO.Path.Combine(s_Work, MapFileName);
				MakeMapFile(path);

				// Make Code for CircularBufferRead dll
				SCPmaker.make(MapFileName, Application, m_save_dialog.FileName, m_IsSCS, s_Base);
			}

		}

		// Save .eMRC
		private void menu_SaveMessageFilter_Click(object sender, RoutedEventArgs e) {
			SaveFileDialog m_save_dialog = new SaveFileDialog() {
				Filter = "Zip files (*.zip)|*.zip",
				FilterIndex = 1,
				RestoreDirectory = true
			};
			if (m_save_dialog.ShowDialog() == true) {

				// Make identifyer filename.
				string path = System.IO.Path.Combine(s_Work, MapFileName);

				// The checksum is accumulated by writeline_withChecksum and written last as the
				// CRC line. The file is closed by the using block before SCPmaker runs.
				int checksum = 0;
				using (StreamWriter Stream = new StreamWriter(path)) {
					// Export the .eMRC file
					Fileparser.writeline_withChecksum(Stream, ref checksum, "SW_OPEN_IO_FILTER");
					Stream.WriteLine("CRC " + checksum.ToString());
				}
				SCPmaker.make(MapFileName, Application, m_save_dialog.FileName, m_IsSCS, s_Base);
			}
		}

		private void menu_help_Click(object sender, RoutedEventArgs e) {


			if (!m_IsSCS) {
				string f = System.IO.Path.Combine(s_Base, "MasterMapperReadme.txt");
				System.Windows.Forms.Help.ShowHelp(null, f);
			}
		}

		private void menu_info_Click(object sender, RoutedEventArgs e) {
			Window_Info infoW = new Window_Info() {
				Version = "mvCounter 21.01.2020",
				Handoff = SW_Handoff,
				LicensingAvailable = true,
				IsLicensed = mIsLicenced
			};

			// modal dialog, no interaction with mainWindow allowed
			infoW.ShowDialog();
		}

		private void menu_license_Click(object sender, RoutedEventArgs e) {
			// get handle
			System.Windows.Forms.IWin32Window win = new System.Windows.Forms.NativeWindow();
			var helper = new System.Windows.Interop.WindowInteropHelper(this);
			((System.Windows.Forms.NativeWindow)win).AssignHandle(helper.Handle);

			// The result replaces the license state used by the export check and the Info dialog.
			mIsLicenced = License.CreateLicense(win);
		}


		// *********************************************************************************
		// code for special view appearance
		// *********************************************************************************

		// Size dependend view of list elements.
		private void MainWindow1_SizeChanged(object sender, SizeChangedEventArgs e) {
			// Each list is sized by a fixed offset from the window size, e.g. a 1300 px wide
			// window gives the device grid 400 px.
			double w = e.NewSize.Width;
			double h = e.NewSize.Height;
			// device list
			listDEVICE.gridGrid.Width = w - 900;
			listDEVICE.theView.Height = h - 500;
			// rate list
			listRATEGROUP.gridGrid.Width = w - 300;
			listRATEGROUP.theView.Height = h - 500;
			// write list
			listWRITE.gridGrid.Width = w - 950;
			listWRITE.theView.Height = h - 530;
			// read list
			listREAD.gridGrid.Width = w - 980;
			listREAD.theView.Height = h - 530;
		}

		// Show layout for devices
		private void radioDEVICE_Click(object sender, RoutedEventArgs e) {
			DEVICE_active = true;
		}
		// Show layout for rates
		private void radioRATEGROUP_Click(object sender, RoutedEventArgs e) {
			RATEGROUP_active = true;
		}
		// Show layout for writing lists.
		private void radioWRITE_Click(object sender, RoutedEventArgs e) {
			WRITE_active = true;
		}
		// Show layout for reading lists.
		private void radioREAD_Click(object sender, RoutedEventArgs e) {
			READ_active = true;
		}

		// **********************************************************************
		// from editor to main
		// **********************************************************************

		// transfer to the list
		public int Action_from_DEVICE_editor(Tuple<object, EditbuttonActions> data) {
			// identifies 'cancel' or 'accepted'
			// to the editor (with id) 
			listDEVICE.Action_FromEditor(data);
			return 0;
		}


		public int Action_from_RATEGROUP_editor(Tuple<object, EditbuttonActions> data) {

			// identifies 'cancel' or 'accepted'
			// to the editor (with id) 
			listRATEGROUP.Action_FromEditor(data);
			return 0;
		}

		public int Action_from_WRITE_editor(Tuple<object, EditbuttonActions> data) {

			// identifies 'cancel' or 'accepted'
			listWRITE.Action_FromEditor(data);
			return 0;
		}

		public int Action_from_READ_editor(Tuple<object, EditbuttonActions> data) {

			// identifies 'cancel' or 'accepted'
			listREAD.Action_FromEditor(data);
			return 0;
		}


		// *************************************************************************************
		//to list
		// *************************************************************************************

		// edit in device editor
		public int Action_from_DEVICE_list(dynamic data) {
			// A List<string> from these lists is not forwarded, and only single items go to the
			// editor.
			if (!(data is List<string>)) {
				inputDEVICE.Set(data);
			}
			return 0;
		}



		// edit in rate group editor
		public int Action_from_RATEGROUP_list(dynamic data) {
			if (!(data is List<string>)) {
				inputRATEGROUP.Set(data);
			}
			return 0;
		}


		// import to message editor (and edit also)
		public int Action_from_WRITE_list(dynamic data) {

			// A List<string> is an import and goes back into the list. Anything else is an item to
			// edit.
			if (data is List<string>) {
				listWRITE.updateErrorlist((List<string>)data);
			} else {
				inputWRITE.Set(data);
			}
			return 0;
		}

		// import to message editor (and edit also)
		public int Action_from_READ_list(dynamic data) {
			if (data is List<string>) {
				listREAD.updateErrorlist((List<string>)data);
			} else {
				inputREAD.Set(data);
			}
			return 0;
		}


		// Action to get database lists.
		public int[] Action_from_data_base(int dummy) {
			return new int[] { listDEVICE.Items.Count, listRATEGROUP.Items.Count };
		}

		// *********************************
		#region status



		public bool DEVICE_active {
			get {
				return m_DEVICE_active;
			}
			set {
				if (value != m_DEVICE_active) {
					m_DEVICE_active = value;
					NotifyPropertyChanged("DEVICE_active");
					// Setting one view flag true sets the other three false. Because each setter
					// acts only on a changed value, the mutual calls stop after one round. The
					// radio buttons are bound OneWay, so the Click handlers are what change the
					// active view.
					if (value == true) {
						RATEGROUP_active = false;
						WRITE_active = false;
						READ_active = false;
					}
				}
			}
		}

		public bool RATEGROUP_active {
			get {
				return m_RATEGROUP_active;
			}
			set {
				if (value != m_RATEGROUP_active) {
					m_RATEGROUP_active = value;
					NotifyPropertyChanged("RATEGROUP_active");
					if (value == true) {
						DEVICE_active = false;
						WRITE_active = false;
						READ_active = false;
					}
				}
			}
		}
		public bool WRITE_active {
			get {
				return m_WRITE_active;
			}
			set {
				if (value != m_WRITE_active) {
					m_WRITE_active = value;
					NotifyPropertyChanged("WRITE_active");
					if (value == true) {
						DEVICE_active = false;
						RATEGROUP_active = false;
						READ_active = false;
					}
				}
			}
		}
		public bool READ_active {
			get {
				return m_READ_active;
			}
			set {
				if (value != m_READ_active) {
					m_READ_active = value;
					NotifyPropertyChanged("READ_active");
					if (value == true) {
						DEVICE_active = false;
						RATEGROUP_active = false;
						WRITE_active = false;
					}
				}
			}
		}


		public string Comment {
			get {
				if (this.data_header != null) {
					return this.data_header.comment;
				}
				return "";
			}
			set {
				// While no header exists, edits to Comment are dropped.
				if (this.data_header != null) {
					this.data_header.comment = value;
					NotifyPropertyChanged("Comment");
				}
			}
		}
		public string MapFileName {
			get {
				return m_MapFileName;
			}
			set {
				m_MapFileName = value;
				NotifyPropertyChanged("MapFileName");
			}
		}
		public string Handoff => ManagerArchive.GetHandoff();
		public string Application => ManagerArchive.GetApplication();
		public string Packageversion => ManagerArchive.GetPackageversion();
		public string Release => ManagerArchive.GetRelease();
		public bool PackageIsSet {
			get {
				return m_PackageIsSet;
			}
			set {
				m_PackageIsSet = value;
				NotifyPropertyChanged("PackageIsSet");
				// PackageIsNotSet is derived, so it is notified together with PackageIsSet.
				NotifyPropertyChanged("PackageIsNotSet");
			}
		}

		public bool PackageIsNotSet => !PackageIsSet;

		// "Licenses" menu item
		public Visibility LicenseVisibility => mIsLicenced ? Visibility.Collapsed : Visibility.Visible;


		#endregion
		// ---------------------------------------

		#region PropertyChanged events

		// create event
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		// individual event handlers

		private void NotifyPropertyChanged(string propertyName) {
			// only call event if someone is listening
			if (PropertyChanged != null)
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName) );
		}


		#endregion
	}
}
