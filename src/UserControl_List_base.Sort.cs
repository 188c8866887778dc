/*
 * Reorders the list's Items so that those sharing a datatype and group sit together, with the
 * groups in key order and each group ordered by text value; a separate check also recognises three
 * fixed marker words. The sort reads each item's _datatype, _group and _text values dynamically
 * and writes the reordered items back into Items in place.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using System.Windows.Input;
using System.Dynamic;
using System.Linq;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;

namespace MasterMapper
{
    /// <summary>
    /// UserControl_List_base 的交互逻辑
    /// </summary>
    public partial class UserControl_List_base : UserControl, INotifyPropertyChanged
    {
        private void sort_list()
        {
            // sort_list
            // 根据_datatype重新对Items排序
            if (Items.Count > 1)
            {
                // Each item goes into exactly one bucket, so writing the buckets back later
                // refills every index of Items exactly once.
                Dictionary<string, List<object>> dic_type = new Dictionary<string, List<object>>();
                for (int i = 0; i < Items.Count; i++)
                {
                    dynamic current = Items[i];
                    // Zero-padding with D6 keeps numeric and string order the same for
                    // non-negative values of up to six digits: datatype 3 and group 12 give
                    // "000003|000012", which sorts before "000010|000001".
                    string groupKey = current._datatype.Value.ToString(_cst._format) + _cst._separator + current._group.Value.ToString(_cst._format);
                    if (!dic_type.ContainsKey(groupKey))
                    {
                        List<object> group = new List<object>();
                        group.Add(Items[i]);
                        dic_type[groupKey] = group;
                    }
                    else
                    {
                        dic_type[groupKey].Add(Items[i]);
                    }
                }
                foreach (var Item in dic_type)
                {
                    if (Item.Value.Count() > 1)
                    {
                        // For each position i, any later item with a smaller text value is swapped
                        // into it, so position i ends up holding the group's minimum before i
                        // advances.
                        for (int i = 0; i < Item.Value.Count() - 1; i++)
                        {
                            for (int j = i + 1; j < Item.Value.Count(); j++)
                            {
                                dynamic item_i = Item.Value[i];
                                dynamic item_j = Item.Value[j];
                                if (item_j._text.Value < item_i._text.Value)
                                {
                                    var item_ij = Item.Value[i];
                                    Item.Value[i] = Item.Value[j];
                                    Item.Value[j] = item_ij;
                                }
                            }
                        }
                    }

                }
                // to sort based on key ,while not the value

                List<string> _keys = new List<string>();
                foreach (var Item in dic_type)
                {
                    _keys.Add(Item.Key);
                }
                // The buckets are ordered by their composite key strings, so datatype decides
                // first and group second.
                _keys.Sort();
                int _index = 0;
                foreach (string key in _keys)
                {
                    foreach (var item in dic_type[key])
                    {
                        // _index runs from 0 up to Items.Count - 1.
                        Items[_index++] = item;
                    }
                }
            }
        }

        /// <summary>
        /// The key format and separator of sort_list and the marker words of _isNotWord.
        /// </summary>
        private static class _cst
        {
            public const string _format = "D6";
            public const string _separator = "|";
            public const string BODY_ = "BODY_";
            public const string HEAD_ = "HEAD_";
            public const string _Table = "_Table";
        }

        /// <summary>
        /// The check is an exact, case-sensitive match against BODY_, HEAD_ or _Table; any other
        /// string, including a longer one containing them, returns false.
        /// </summary>
        private bool _isNotWord(String _datatype)
        {
            return _datatype == _cst.BODY_ || _datatype == _cst.HEAD_ || _datatype == _cst._Table;
        }
    }
}
