/*
 * Walks Items in order and checks numbered tag groups, rewriting the tags of malformed groups to
 * "less". A group is a numeric header tag N followed by "+2" through "+N". The state is 0 when a
 * header is expected, 1 inside a group, and 2 after a broken group.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
	public partial class UserControl_List_base : UserControl, INotifyPropertyChanged
	{
		private void UpdateItemTags()
		{
			int state = 0;
			int groupStart = -1;
			int groupCount = -1;
			// The header counts as entry 1, so seen starts at 1 when a group opens.
			int seen = -1;
			for (int i = 0; i < Items.Count; i++)
			{
				string tag = ((dynamic)Items[i]).Content.Tag;
				if (tag == "less")
				{
					switch (state)
					{
					case 0:
						continue;
					case 1:
						for (int j = groupStart; j < i; j++)
						{
							((dynamic)Items[j]).Content.Tag = "less";
						}
						state = 2;
						continue;
					case 2:
						state = 0;
						continue;
					}
				}
				if (tag.StartsWith("+"))
				{
					int tagNumber = int.Parse(tag.Substring(1));
					switch (state)
					{
					case 0:
						((dynamic)Items[i]).Content.Tag = "less";
						break;
					case 1:
						// seen counts the group's entries so far, so the next tag is "+" seen + 1. A
						// wrong number or a "+" past the count ends the group as "less".
						if (tagNumber != seen + 1 || seen >= groupCount)
						{
							for (int k = groupStart; k < i; k++)
							{
								((dynamic)Items[k]).Content.Tag = "less";
							}
							((dynamic)Items[i]).Content.Tag = "less";
							state = 2;
							break;
						}
						// For example, with tags "3", "+2", "+3", seen reaches 2 before "+3", so
						// the group closes back to state 0.
						if (seen == groupCount - 1)
						{
							state = 0;
						}
						seen++;
						break;
					case 2:
						((dynamic)Items[i]).Content.Tag = "less";
						break;
					}
					continue;
				}
				switch (state)
				{
				case 0:
					groupStart = i;
					// int.Parse throws if a tag is neither "less", "+"-prefixed nor an integer.
					groupCount = int.Parse(tag);
					seen = 1;
					state = 1;
					break;
				// A new header arriving before the group is complete breaks the open group, and
				// this header is marked too.
				case 1:
					for (int l = groupStart; l < i; l++)
					{
						((dynamic)Items[l]).Content.Tag = "less";
					}
					state = 2;
					((dynamic)Items[i]).Content.Tag = "less";
					break;
				case 2:
					groupStart = i;
					groupCount = int.Parse(tag);
					seen = 1;
					state = 1;
					break;
				}
			}
		}
	}
}
