using System;
using System.Windows.Controls;
using System.Windows;
using Microsoft.CSharp.RuntimeBinder;
using System.Collections.Generic;

namespace MasterMapper
{
	public class UserControl_Editor_base : UserControl , System.ComponentModel.INotifyPropertyChanged
	{
		public Func<Tuple<object,EditbuttonActions>,int> Callback_from_editor = null;
		public UserControl_Editor_base()
		{
		}
		//Base Class
		public virtual void InitManagers()
		{
		}

		public virtual void Set(object theDataset)
		{
		}

		public virtual object Get()
		{
			return null;
		}

		List<string> errorList = null;
		public List<string> ErrorList
		{
			get
			{
				return errorList;
			}

			set
			{
				this.errorList = value;
				// Notifies on every set, even when the same list is assigned again.
				InvokePropertyChanged ( "ErrorList" );
			}
		}




		/// <summary>
		/// Returns 0 whatever the action.
		/// </summary>
		public int Action_FromEditbuttons ( EditbuttonActions action )
		{
			if ( action == EditbuttonActions.ACTION_check )
			{
				Dictionary<string,bool> d;
				// Resolved at run time: Get() must return an object with a CheckValidity(out
				// Dictionary<string,bool>) method whose result fits List<string>. The base Get()
				// returns null, so this needs an override. The dictionary is discarded.
				this.ErrorList = ( ( dynamic ) Get ( ) ).CheckValidity ( out d );
			}
			else
			{
				// Every action except check goes to the owner with the current Get() result; with
				// no callback it is dropped.
				if ( this.Callback_from_editor != null )
					this.Callback_from_editor.Invoke ( new Tuple<object,EditbuttonActions> ( Get ( ),action ) );
			}
			return 0;
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		public void InvokePropertyChanged ( string propertyName ) { if ( PropertyChanged != null ) PropertyChanged ( this,new System.ComponentModel.PropertyChangedEventArgs ( propertyName ) ); }
	}

}
