/*
 * Holds sixteen rows, each pairing a number with the text of an item from that row's combo box,
 * and turns them into and back from one underscore-separated string through Value_string. The
 * getter writes one piece per row: either "_" alone for a row with no number, or "_" + number +
 * ":" + the first five characters of the text, padded with spaces. The setter splits such a string
 * back into sixteen pieces by position. Through manage_combo it turns each piece into a canonical
 * number and the first matching combo item. Number properties normalise through manage_enum, and
 * text properties read null as empty; both raise a change named after the property, so bound
 * controls update.
 */
using System;
using System.Windows.Controls;

namespace MasterMapper
{
	/// <summary>
	/// Interaction logic for UserControl_input_enumread.xaml
	/// </summary>
	public partial class UserControl_input_enumread : UserControl_input_base
	{
		/// <summary>
		/// Number text for each row, held as either "" or the canonical form from manage_enum. The
		/// constructor starts each one at "", so Value_string reads a fresh row as empty.
		/// </summary>
		string  m_enumval_00;
		string  m_enumval_01;
		string  m_enumval_02;
		string  m_enumval_03;
		string  m_enumval_04;
		string  m_enumval_05;
		string  m_enumval_06;
		string  m_enumval_07;
		string  m_enumval_08;
		string  m_enumval_09;
		string  m_enumval_10;
		string  m_enumval_11;
		string  m_enumval_12;
		string  m_enumval_13;
		string  m_enumval_14;
		string  m_enumval_15;

		/// <summary>
		/// Combo item text for each row. These start as null, and each value_ getter reports null
		/// as "", so the getter's padding and any bindings see an empty string instead.
		/// </summary>
		string  m_value_00;
		string  m_value_01;
		string  m_value_02;
		string  m_value_03;
		string  m_value_04;
		string  m_value_05;
		string  m_value_06;
		string  m_value_07;
		string  m_value_08;
		string  m_value_09;
		string  m_value_10;
		string  m_value_11;
		string  m_value_12;
		string  m_value_13;
		string  m_value_14;
		string  m_value_15;

		public UserControl_input_enumread()
		{
			// Only the number fields are seeded; the text fields rely on their getters' null
			// handling.
			m_enumval_00 = "";
			m_enumval_01 = "";
			m_enumval_02 = "";
			m_enumval_03 = "";
			m_enumval_04 = "";
			m_enumval_05 = "";
			m_enumval_06 = "";
			m_enumval_07 = "";
			m_enumval_08 = "";
			m_enumval_09 = "";
			m_enumval_10 = "";
			m_enumval_11 = "";
			m_enumval_12 = "";
			m_enumval_13 = "";
			m_enumval_14 = "";
			m_enumval_15 = "";
			// The XAML-defined controls, theNumber and theCombo_00 to theCombo_15, exist only
			// after this call, so the next line and the Value_string setter depend on it running
			// first.
			InitializeComponent();
			// Makes this control the binding source for theNumber and for whatever inherits its
			// DataContext.
			theNumber.DataContext = this;
		}

		/// <summary>
		/// Splits one "number:text" piece. A numeric first part yields the number in canonical form
		/// and the first combo item whose text starts with the second part. When no item matches,
		/// the entry is empty. A non-numeric first part, or an empty slot, clears both outputs. The
		/// text is at most five characters long, so items sharing their first five characters always
		/// resolve to the one listed first. A numeric first part needs a ':' with text after it,
		/// because words[1] is read without a length check.
		/// </summary>
		private void manage_combo (string tx, out string itemNum, out string itemVal, ComboBox box)
		{
			// Example: "12:Close" gives ["12", "Close"]. An empty piece gives [""], which fails
			// the parse below and clears the row.
			string[] words = tx.Split(new char[] { ':' });

			int num;
			if (int.TryParse(words[0], out num))
			{
				// Parsing and printing again canonicalises the number: "007" becomes "7".
				itemNum = num.ToString();
				itemVal = "";

				// Each item is checked in list order. With "12:" the second part is "", and every
				// string starts with "", so the first item is taken.
				foreach (Object o in box.Items)
				{
					if (o.ToString().StartsWith(words[1]))
					{
						itemVal = o.ToString();
						break;
					}
				}
			}
			else
			{
				itemNum = "";
				itemVal = "";
			}
		}
		/// <summary>
		/// Returns the canonical text of an int, or "" for anything that does not parse. For
		/// example, "007" gives "7", and " 5" gives "5" because surrounding white space is allowed.
		/// Null, "abc" and values outside the int range all give "".
		/// </summary>
		private string manage_enum(string n) 
		{
			int num;
			if (!int.TryParse(n, out num))
				return "";

			return num.ToString();
		}

		public override string Value_string 
		{
			get
			{
				// Every row appends exactly one piece starting with "_", so the result always
				// starts with "_" and holds sixteen pieces in row order.
				string x = "";

				if (!string.IsNullOrEmpty(enumval_00))
					x += "_" + enumval_00 + ":" + (value_00 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_01))
					x += "_" + enumval_01 + ":" + (value_01 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_02))
					x += "_" + enumval_02 + ":" + (value_02 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_03))
					x += "_" + enumval_03 + ":" + (value_03 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_04))
					x += "_" + enumval_04 + ":" + (value_04 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_05))
					x += "_" + enumval_05 + ":" + (value_05 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_06))
					x += "_" + enumval_06 + ":" + (value_06 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_07))
					x += "_" + enumval_07 + ":" + (value_07 + "                ").Substring(0, 5);
				else
					x += "_";
				
				if (!string.IsNullOrEmpty(enumval_08))
					x += "_" + enumval_08 + ":" + (value_08 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_09))
					x += "_" + enumval_09 + ":" + (value_09 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_10))
					x += "_" + enumval_10 + ":" + (value_10 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_11))
					x += "_" + enumval_11 + ":" + (value_11 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_12))
					x += "_" + enumval_12 + ":" + (value_12 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_13))
					x += "_" + enumval_13 + ":" + (value_13 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_14))
					x += "_" + enumval_14 + ":" + (value_14 + "                ").Substring(0, 5);
				else
					x += "_";

				if (!string.IsNullOrEmpty(enumval_15))
					x += "_" + enumval_15 + ":" + (value_15 + "                ").Substring(0, 5);
				else
					x += "_";

				return x;
			}
			set
			{
				// If is_valid rejects the text, the setter does nothing and every row keeps its
				// current number and text.
				if (dataElement.is_valid ("enum_read", value))
				{
					// After the leading "_", each of the sixteen slots is one piece, read by
					// position; an empty slot is an empty piece.
					string[] words = value.Substring(1).Split(new char[] { '_' });
					string itemNum;
					string itemVal;

					manage_combo (words[0], out itemNum, out itemVal, theCombo_00);
					// Assigning through enumval_00 runs manage_enum again, which leaves an already
					// canonical number unchanged, and raises that row's change.
					enumval_00 = itemNum;
					// The text is assigned after the number. value_00 raises a change only when
					// the text actually differs.
					value_00 = itemVal;

					manage_combo(words[1], out itemNum, out itemVal, theCombo_01);
					enumval_01 = itemNum;
					value_01 = itemVal;

					manage_combo(words[2], out itemNum, out itemVal, theCombo_02);
					enumval_02 = itemNum;
					value_02 = itemVal;

					manage_combo(words[3], out itemNum, out itemVal, theCombo_03);
					enumval_03 = itemNum;
					value_03 = itemVal;

					manage_combo(words[4], out itemNum, out itemVal, theCombo_04);
					enumval_04 = itemNum;
					value_04 = itemVal;

					manage_combo(words[5], out itemNum, out itemVal, theCombo_05);
					enumval_05 = itemNum;
					value_05 = itemVal;

					manage_combo(words[6], out itemNum, out itemVal, theCombo_06);
					enumval_06 = itemNum;
					value_06 = itemVal;

					manage_combo(words[7], out itemNum, out itemVal, theCombo_07);
					enumval_07 = itemNum;
					value_07 = itemVal;

					manage_combo(words[8], out itemNum, out itemVal, theCombo_08);
					enumval_08 = itemNum;
					value_08 = itemVal;

					manage_combo(words[9], out itemNum, out itemVal, theCombo_09);
					enumval_09 = itemNum;
					value_09 = itemVal;

					manage_combo(words[10], out itemNum, out itemVal, theCombo_10);
					enumval_10 = itemNum;
					value_10 = itemVal;

					manage_combo(words[11], out itemNum, out itemVal, theCombo_11);
					enumval_11 = itemNum;
					value_11 = itemVal;

					manage_combo(words[12], out itemNum, out itemVal, theCombo_12);
					enumval_12 = itemNum;
					value_12 = itemVal;

					manage_combo(words[13], out itemNum, out itemVal, theCombo_13);
					enumval_13 = itemNum;
					value_13 = itemVal;

					manage_combo(words[14], out itemNum, out itemVal, theCombo_14);
					enumval_14 = itemNum;
					value_14 = itemVal;

					// The last row reads words[15], so the text must split into at least sixteen
					// pieces.
					manage_combo(words[15], out itemNum, out itemVal, theCombo_15);
					enumval_15 = itemNum;
					value_15 = itemVal;
				}
			}
		}

		public string enumval_00
		{
			get  { return m_enumval_00; }
			// Storing the normalised text means a non-numeric entry empties the field. The setter
			// raises a change for enumval_00, which the row's box binds.
			set  { m_enumval_00 = manage_enum(value); InvokePropertyChanged("enumval_00"); }
		}
		/// <summary>
		/// Works like enumval_00, for row 1. Each enumval_ setter raises its change even when the
		/// stored number is unchanged.
		/// </summary>
		public string enumval_01
		{
			get { return m_enumval_01; }
			set { m_enumval_01 = manage_enum(value); InvokePropertyChanged("enumval_01"); }
		}
		public string enumval_02
		{
			get { return m_enumval_02; }
			set { m_enumval_02 = manage_enum(value); InvokePropertyChanged("enumval_02"); }
		}
		public string enumval_03
		{
			get { return m_enumval_03; }
			set { m_enumval_03 = manage_enum(value); InvokePropertyChanged("enumval_03"); }
		}
		public string enumval_04
		{
			get { return m_enumval_04; }
			set { m_enumval_04 = manage_enum(value); InvokePropertyChanged("enumval_04"); }
		}
		public string enumval_05
		{
			get { return m_enumval_05; }
			set { m_enumval_05 = manage_enum(value); InvokePropertyChanged("enumval_05"); }
		}
		public string enumval_06
		{
			get { return m_enumval_06; }
			set { m_enumval_06 = manage_enum(value); InvokePropertyChanged("enumval_06"); }
		}
		public string enumval_07
		{
			get { return m_enumval_07; }
			set { m_enumval_07 = manage_enum(value); InvokePropertyChanged("enumval_07"); }
		}
		public string enumval_08
		{
			get { return m_enumval_08; }
			set { m_enumval_08 = manage_enum(value); InvokePropertyChanged("enumval_08"); }
		}
		public string enumval_09
		{
			get { return m_enumval_09; }
			set { m_enumval_09 = manage_enum(value); InvokePropertyChanged("enumval_09"); }
		}
		public string enumval_10
		{
			get { return m_enumval_10; }
			set { m_enumval_10 = manage_enum(value); InvokePropertyChanged("enumval_10"); }
		}
		public string enumval_11
		{
			get { return m_enumval_11; }
			set { m_enumval_11 = manage_enum(value); InvokePropertyChanged("enumval_11"); }
		}
		public string enumval_12
		{
			get { return m_enumval_12; }
			set { m_enumval_12 = manage_enum(value); InvokePropertyChanged("enumval_12"); }
		}
		public string enumval_13
		{
			get { return m_enumval_13; }
			set { m_enumval_13 = manage_enum(value); InvokePropertyChanged("enumval_13"); }
		}
		public string enumval_14
		{
			get { return m_enumval_14; }
			set { m_enumval_14 = manage_enum(value); InvokePropertyChanged("enumval_14"); }
		}
		public string enumval_15
		{
			get { return m_enumval_15; }
			set { m_enumval_15 = manage_enum(value); InvokePropertyChanged("enumval_15"); }
		}

		/// <summary>
		/// Stored null reads as "". The setter compares strings by value and notifies only on a
		/// difference, so the Value_string setter assigning the same text again raises nothing for
		/// this row.
		/// </summary>
		public string value_00
		{
			get 
			{ 
				if (m_value_00 == null)
					return "";

				return m_value_00; 
			}
			set 
			{ 
				if (m_value_00 != value)
				{
					m_value_00 = value; 
					InvokePropertyChanged("value_00"); 
				}
			}
		}
		/// <summary>
		/// Same null handling and change-only notification as value_00, for row 1.
		/// </summary>
		public string value_01 
		{
			get
			{
				if (m_value_01 == null)
					return "";

				return m_value_01;
			}
			set
			{
				if (m_value_01 != value)
				{
					m_value_01 = value;
					InvokePropertyChanged("value_01");
				}
			}

		}
		public string value_02 
		{
			get
			{
				if (m_value_02 == null)
					return "";

				return m_value_02;
			}
			set
			{
				if (m_value_02 != value)
				{
					m_value_02 = value;
					InvokePropertyChanged("value_02");
				}
			}

		}
		public string value_03 
		{
			get
			{
				if (m_value_03 == null)
					return "";

				return m_value_03;
			}
			set
			{
				if (m_value_03 != value)
				{
					m_value_03 = value;
					InvokePropertyChanged("value_03");
				}
			}

		}
		public string value_04 
		{
			get
			{
				if (m_value_04 == null)
					return "";

				return m_value_04;
			}
			set
			{
				if (m_value_04 != value)
				{
					m_value_04 = value;
					InvokePropertyChanged("value_04");
				}
			}
		}
		public string value_05 
		{
			get
			{
				if (m_value_05 == null)
					return "";

				return m_value_05;
			}
			set
			{
				if (m_value_05 != value)
				{
					m_value_05 = value;
					InvokePropertyChanged("value_05");
				}
			}

		}
		public string value_06 
		{
			get
			{
				if (m_value_06 == null)
					return "";

				return m_value_06;
			}
			set
			{
				if (m_value_06 != value)
				{
					m_value_06 = value;
					InvokePropertyChanged("value_06");
				}
			}
		}
		public string value_07 
		{
			get
			{
				if (m_value_07 == null)
					return "";

				return m_value_07;
			}
			set
			{
				if (m_value_07 != value)
				{
					m_value_07 = value;
					InvokePropertyChanged("value_07");
				}
			}

		}
		public string value_08 
		{
			get
			{
				if (m_value_08 == null)
					return "";

				return m_value_08;
			}
			set
			{
				if (m_value_08 != value)
				{
					m_value_08 = value;
					InvokePropertyChanged("value_08");
				}
			}
		}
		public string value_09 
		{
			get
			{
				if (m_value_09 == null)
					return "";

				return m_value_09;
			}
			set
			{
				if (m_value_09 != value)
				{
					m_value_09 = value;
					InvokePropertyChanged("value_09");
				}
			}
		}
		public string value_10 
		{
			get
			{
				if (m_value_10 == null)
					return "";

				return m_value_10;
			}
			set
			{
				if (m_value_10 != value)
				{
					m_value_10 = value;
					InvokePropertyChanged("value_10");
				}
			}
		}
		public string value_11 
		{
			get
			{
				if (m_value_11 == null)
					return "";

				return m_value_11;
			}
			set
			{
				if (m_value_11 != value)
				{
					m_value_11 = value;
					InvokePropertyChanged("value_11");
				}
			}
		}
		public string value_12 
		{
			get
			{
				if (m_value_12 == null)
					return "";

				return m_value_12;
			}
			set
			{
				if (m_value_12 != value)
				{
					m_value_12 = value;
					InvokePropertyChanged("value_12");
				}
			}
		}
		public string value_13 
		{
			get
			{
				if (m_value_13 == null)
					return "";

				return m_value_13;
			}
			set
			{
				if (m_value_13 != value)
				{
					m_value_13 = value;
					InvokePropertyChanged("value_13");
				}
			}
		}
		public string value_14 
		{
			get
			{
				if (m_value_14 == null)
					return "";

				return m_value_14;
			}
			set
			{
				if (m_value_14 != value)
				{
					m_value_14 = value;
					InvokePropertyChanged("value_14");
				}
			}
		}
		/// <summary>
		/// Last of the sixteen text properties; it matches words[15] in the Value_string setter and
		/// the final piece in its getter.
		/// </summary>
		public string value_15 
		{
			get
			{
				if (m_value_15 == null)
					return "";

				return m_value_15;
			}
			set
			{
				if (m_value_15 != value)
				{
					m_value_15 = value;
					InvokePropertyChanged("value_15");
				}
			}
		}

	}
}
