/*
 * Edits a value made of two parts, each shown with either an AM picker or an index picker. The
 * getter joins both parts into a string of the form " A: x I: y", taking each part from whichever
 * picker its flag selects. The setter has dataElement.type_H_extract split an incoming string and
 * passes the first two targets to _helper_setvalue. That helper sets the part's AM/index flag from
 * the target's leading capitals and selects the first matching combo entry. Each flag pair is
 * backed by one bool, so setting either property notifies both bound names.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_input_hilobytesread.xaml
    /// </summary>
    public partial class UserControl_input_hilobytesread : UserControl_input_base
    {
        /// <summary>
        /// Part1 and Part2 each show either an AM picker or an index picker, chosen by _part1IsAM
        /// and _part2IsAM.
        /// </summary>
        private string _part1Mask;
        private string _part2Mask;
        private bool _part1IsAM;
        private bool _part2IsAM;

        /// <summary>
        /// The masks only label the parts in Value_string, and the constructor sets them to "A" and
        /// "I".
        /// </summary>
        public string Part1_Mask { get { return _part1Mask; } set { _part1Mask = value; } }
        public string Part2_Mask { get { return _part2Mask; } set { _part2Mask = value; } }
        public bool Part1_isAM
        {
            get
            {
                return _part1IsAM;
            }
            set
            {
                _part1IsAM = value;
                InvokePropertyChanged("Part1_isAM");
                InvokePropertyChanged("Part1_isIndex");
            }
        }
        public bool Part1_isIndex
        {
            get
            {
                return !Part1_isAM;
            }
            set
            {
                // The index flag is stored only as the inverse of _part1IsAM, so the two choices
                // can never both be true.
                _part1IsAM = !value;
                InvokePropertyChanged("Part1_isAM");
                InvokePropertyChanged("Part1_isIndex");
            }
        }
        public bool Part2_isAM 
        { 
            get
            { 
                return _part2IsAM; 
            } 
            set
            {
                _part2IsAM = value;
                InvokePropertyChanged("Part2_isAM");
                InvokePropertyChanged("Part2_isIndex");
            }
        }
        public bool Part2_isIndex 
        { 
            get
            { 
                return !_part2IsAM; 
            } 
            set
            {
                _part2IsAM = !value;
                InvokePropertyChanged("Part2_isAM");
                InvokePropertyChanged("Part2_isIndex");
            }
        }

        public UserControl_input_hilobytesread()
        {
            _part1Mask = "A";
            _part2Mask = "I";
            _part1IsAM = true;
            _part2IsAM = true;

            InitializeComponent();

            theNumber.DataContext = this;
        }


        /// <summary>
        /// Position 0 drives the Part1 pickers and position 1 the Part2 pickers. For example, "A12"
        /// has leading capitals "A", so the part switches to the AM picker and the first AM item
        /// starting with "12" is chosen. "I5" leaves "5", switches to the index picker and picks
        /// the first item starting with "5 - ".
        /// </summary>
        public void _helper_setvalue(int position, string target) 
        {
            Regex findAM = new Regex("^[A-Z]+");
            // The AM test compares the leading capital letters with "A"; what remains after
            // removing them is the prefix used to find a combo entry.
            bool refisAM = findAM.Match(target).Value == "A";
            string refTarget = findAM.Replace(target, "");

            UserControl_input_AM aSelector = null;
            UserControl_input_indexWriteable indexSelector = null;

            switch(position)
            {
                case 0:
                    aSelector = TheAMCombo_Part1;
                    indexSelector = TheIndexCombo_Part1;
                    // Setting the flag here also raises change notifications, so bound views learn
                    // which picker this part now uses.
                    Part1_isAM = refisAM;
                    break;
                case 1:
                    aSelector = TheAMCombo_Part2;
                    indexSelector = TheIndexCombo_Part2;
                    Part2_isAM = refisAM;
                    break;
            }


            if (refisAM == true)
            {
                foreach (object item in aSelector.theCombo.Items)
                {
                    // Matching is by plain prefix, so the first item in combo order that starts
                    // with refTarget wins; with no match, Entry is left as it was.
                    if(item.ToString().StartsWith(refTarget))
                    {
                        aSelector.Entry = item.ToString();
                        break;
                    }
                }
            }
            else
            {
                foreach (object item in indexSelector.theCombo.Items)
                {
                    // The " - " suffix ties the match to the whole index before the separator, so
                    // "5" does not pick an item beginning "52 - ".
                    if(item.ToString().StartsWith(refTarget+" - "))
                    {
                        indexSelector.Entry = item.ToString();
                        break;
                    }
                }
            }

        }

        public override string Value_string
        {
            get
            {
                // With Part1 on AM and Part2 on index, this yields " A: <AM value> I: <index
                // value>", including the leading space.
                return " " + Part1_Mask + ": " + (Part1_isIndex ? TheIndexCombo_Part1.Value_string : TheAMCombo_Part1.Value_string) + " " + Part2_Mask + ": " + (Part2_isIndex ? TheIndexCombo_Part2.Value_string : TheAMCombo_Part2.Value_string);
            }
            set
            {
                List<string> masks;
                List<string> targets;
                // Only the targets list is used, and it must hold at least two entries or indexing
                // throws.
                dataElement.type_H_extract(value, out masks, out targets);

                _helper_setvalue(0, targets[0]);
                _helper_setvalue(1, targets[1]);
            }
        }
    }
}
