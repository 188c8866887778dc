/*
 * Shows up to four edit buttons (replace, add, add at end, check) whose visibility comes from
 * tokens in the Selectors string, and forwards each click to a single callback as an
 * EditbuttonActions value. The host sets callback and Selectors. The visibility getters read
 * Selectors each time they are accessed, and the click handlers only pass the matching action on.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;


namespace MasterMapper
	{
	/// <summary>
	/// Interaktionslogik für UserControl_Editbuttons.xaml
	/// </summary>
	public partial class UserControl_Editbuttons : UserControl, INotifyPropertyChanged
		{
		#region fields

		/// <summary>
		/// Set by the hosting editor; while it is null, button clicks do nothing, and the int the
		/// callback returns is ignored.
		/// </summary>
		public Func<EditbuttonActions,int> callback;

		public static readonly DependencyProperty Selectors_Property = DependencyProperty.Register( "Selectors", typeof( string ), typeof( UserControl_Editbuttons ) );

		#endregion

		public UserControl_Editbuttons()
			{
			InitializeComponent();

			// Makes the control its own binding source, so bindings declared in its XAML resolve
			// against this control's properties.
			this.DataContext = this;
			}


		public Visibility replace_visibility
			{
			get {
				// Tokens are matched together with their surrounding asterisks, so "*addatend*"
				// does not contain "*add*"; for Selectors "*add*check*" the add and check buttons
				// show and replace stays collapsed.
				if (!Selectors.Contains( "*replace*" ))
					{
					return Visibility.Collapsed;
					}
				else
					{
					return Visibility.Visible;
					}
				}
			}


		public Visibility add_visibility
			{
			get {
				if (!Selectors.Contains( "*add*" ))
					{
					return Visibility.Collapsed;
					}
				else
					{
					return Visibility.Visible;
					}
				}
			}


		public Visibility addatend_visibility
			{
			get {
				if (!Selectors.Contains( "*addatend*" ))
					{
					return Visibility.Collapsed;
					}
				else
					{
					return Visibility.Visible;
					}
				}
			}


		public Visibility check_visibility
			{
			get {
				if (!Selectors.Contains( "*check*" ))
					{
					return Visibility.Collapsed;
					}
				else
					{
					return Visibility.Visible;
					}
				}
			}


		public string Selectors
			{
			get	{
				var o = this.GetValue( Selectors_Property );
				// An unset property reads as "*", which contains no token, so every button is
				// collapsed.
				return (o == null) ? "*" : (string)o;
				}

			set	{
				this.SetValue( Selectors_Property, value );
				}
			}


		#region implement INotifyPropertyChanged-Interface
		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnPropertyChanged( String info )
			{
			if (PropertyChanged != null)
				{
				PropertyChanged( this, new PropertyChangedEventArgs( info ) );
				}
			}
		#endregion



		#region handler

		private void replace_Click( object sender, RoutedEventArgs e )
			{
			if (callback != null)
				{
				callback( EditbuttonActions.ACTION_replace );
				}
			}


		private void add_Click( object sender, RoutedEventArgs e )
			{
			if (callback != null)
				{
				callback( EditbuttonActions.ACTION_add );
				}
			}


		private void addAtEnd_Click( object sender, RoutedEventArgs e )
			{
			if (callback != null)
				{
				callback( EditbuttonActions.ACTION_addAtEnd );
				}
			}


		private void check_Click( object sender, RoutedEventArgs e )
			{
			if (callback != null)
				{
				callback( EditbuttonActions.ACTION_check );
				}
			}
		#endregion

		}
	}
