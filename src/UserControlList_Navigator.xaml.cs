/*
 * Shows up, down, cut, add, link and unlink buttons for a list, each visible only when the
 * Selectors string contains its letter. Each click is passed to the caller's callback as a
 * NavigatorActions value. The control sets itself as its own DataContext, so the XAML bindings
 * read the visibility properties declared here.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Microsoft.CSharp.RuntimeBinder;

namespace MasterMapper
{
	/// <summary>
	/// Interaction logic for UserControlList_Navigator.xaml
	/// </summary>
	public partial class UserControlList_Navigator : UserControl, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Set by the owner. While it is null, clicks do nothing, and any integer it returns is
		/// ignored.
		/// </summary>
		public Func<NavigatorActions, int> callback = null;
		public UserControlList_Navigator()
		{
			InitializeComponent();
			// Makes the XAML bindings resolve against this control's own properties.
			this.DataContext = this;
		}

		/// <summary>
		/// Substring test on Selectors. For example, with "RW" only the up and down buttons are
		/// Visible and the other four are Collapsed, so they take no layout space.
		/// </summary>
		public System.Windows.Visibility up_visibility => this.Selectors.Contains ( "R" ) == false ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

		public System.Windows.Visibility down_visibility => this.Selectors.Contains ( "W" ) == false ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
		
		public System.Windows.Visibility cut_visibility => this.Selectors.Contains ( "D" ) == false ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

		public System.Windows.Visibility add_visibility => this.Selectors.Contains ( "A" ) == false ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

		public System.Windows.Visibility link_visibility => this.Selectors.Contains ( "L" ) == false ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;

		public System.Windows.Visibility unlink_visibility => this.Selectors.Contains ( "U" ) == false ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;


		/// <summary>
		/// Registered with no default value, so GetValue returns null until Selectors is set.
		/// </summary>
		public static readonly System.Windows.DependencyProperty Selectors_Property = System.Windows.DependencyProperty.Register ( "Selectors",typeof ( string ),typeof ( UserControlList_Navigator ) );
		public string Selectors
		{
			get
			{
				object o = this.GetValue ( UserControlList_Navigator.Selectors_Property );
				// An unset Selectors falls back to "CRWDALU", which contains all six button
				// letters, so every button shows.
				if ( o == null )
					return "CRWDALU";
				else
					return ( string ) o;
			}

			set
			{
				this.SetValue ( UserControlList_Navigator.Selectors_Property,value );
			}
		}

		//user events
		void up_Click ( object sender,System.Windows.RoutedEventArgs e ) { if ( this.callback != null ) this.callback.Invoke ( NavigatorActions.ACTION_up ); }
		/// <summary>
		/// Each handler maps its button to one action; the callback's return value is discarded.
		/// </summary>
		void down_Click ( object sender,System.Windows.RoutedEventArgs e ) { if ( this.callback != null ) this.callback.Invoke ( NavigatorActions.ACTION_down ); }
		void cut_Click ( object sender,System.Windows.RoutedEventArgs e ) { if ( this.callback != null ) this.callback.Invoke ( NavigatorActions.ACTION_cut ); }
		void add_Click ( object sender,System.Windows.RoutedEventArgs e ) { if ( this.callback != null ) this.callback.Invoke ( NavigatorActions.ACTION_add ); }
		void link_Click ( object sender,System.Windows.RoutedEventArgs e ) { if ( this.callback != null ) this.callback.Invoke ( NavigatorActions.ACTION_link ); }
		void unlink_Click ( object sender,System.Windows.RoutedEventArgs e ) { if ( this.callback != null ) this.callback.Invoke ( NavigatorActions.ACTION_unlink ); }


		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Raises PropertyChanged with the given name when any handler is attached.
		/// </summary>
		private void InvokePropertyChanged ( string propertyName ) { if ( PropertyChanged != null ) PropertyChanged ( this,new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) ); }

	}

}
