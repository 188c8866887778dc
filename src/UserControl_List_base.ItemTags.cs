using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
	public partial class UserControl_List_base : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Walks Items once and re-tags in place: a numbered tag starts a group that expects "+2"
		/// up to "+N" in order; any break marks the partial group "less".
		/// </summary>
		private void UpdateItemTags()
		{
			int num = 0;
			int num2 = -1;
			int num3 = -1;
			int num4 = -1;
			for (int i = 0; i < Items.Count; i++)
			{
				string text = ((dynamic)Items[i]).Content.Tag;
				if (text == "less")
				{
					// In state 2, one "less" entry must pass before a new group can start;
					// unexpected tags meanwhile are also marked "less".
					switch (num)
					{
					case 0:
						continue;
					case 1:
						for (int j = num2; j < i; j++)
						{
							((dynamic)Items[j]).Content.Tag = "less";
						}
						num = 2;
						continue;
					case 2:
						num = 0;
						continue;
					}
				}
				if (text.StartsWith("+"))
				{
					int num5 = int.Parse(text.Substring(1));
					switch (num)
					{
					case 0:
						((dynamic)Items[i]).Content.Tag = "less";
						break;
					case 1:
						// num4 counts the entries seen, so the next tag is "+" num4 + 1. A wrong
						// number or a "+" past the count ends the group as "less".
						if (num5 != num4 + 1 || num4 >= num3)
						{
							for (int k = num2; k < i; k++)
							{
								((dynamic)Items[k]).Content.Tag = "less";
							}
							((dynamic)Items[i]).Content.Tag = "less";
							num = 2;
							break;
						}
						if (num4 == num3 - 1)
						{
							num = 0;
						}
						num4++;
						break;
					case 2:
						((dynamic)Items[i]).Content.Tag = "less";
						break;
					}
					continue;
				}
				switch (num)
				{
				case 0:
					num2 = i;
					// Throws if the tag is neither "less", "+n" nor a plain integer.
					num3 = int.Parse(text);
					num4 = 1;
					num = 1;
					break;
				case 1:
					for (int l = num2; l < i; l++)
					{
						((dynamic)Items[l]).Content.Tag = "less";
					}
					num = 2;
					((dynamic)Items[i]).Content.Tag = "less";
					break;
				case 2:
					num2 = i;
					num3 = int.Parse(text);
					num4 = 1;
					num = 1;
					break;
				}
			}
		}
	}
}
