/*
 * Validates the rows of a list control and returns the error messages it finds; an empty list
 * means every check passed. Each row first runs its own CheckValidity, and that result sets its
 * IsOK. If the first row exposes bond_length.Text, a second pass reads the rows as a sequence: a
 * count row opens a group, rows whose bond text starts with "#" are numbered splits of that group,
 * and "[/Items]" closes it. The state string records whether a group is open. Ranges from _minmax
 * are collected per id in dict_k2 through AddToGroup, widened within a group, and finally compared
 * pairwise for overlaps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Controls;


namespace MasterMapper
{
    public partial class UserControl_List_base : UserControl, INotifyPropertyChanged
    {
        /// Basic CheckValidity
        [ MethodImpl( MethodImplOptions.NoInlining ) ]
        public List<string> CheckValidity()
        {
            Dictionary<string, bool> enum_defaults = null;
            // Messages collect here in order: each row's own errors first, then sequence errors in
            // row order, then the pairwise overlap messages.
            List<string> returnStrings = new List<string>();

            // With no rows, no check runs and an empty list is returned.
            if ( Items.Count > 0 )
            {
                bool simple_duplicates = true;

                // check that the items expose the fields used below
                try
                {
                    // Only the first row is probed. If the dynamic binder throws, the catch turns
                    // off every group check, so later rows are assumed to have the same shape as
                    // the first.
                    dynamic item0 = Items[0];
                    string probe = item0.bond_length.Text;
                }
                catch
                {
                    simple_duplicates = false;
                }

                // check_attributes
                foreach ( dynamic item in Items )
                {
                    List<string> itemErrors = item.CheckValidity( out enum_defaults );
                    // This is the only place IsOK is set to true. Every later step can only clear
                    // it, so an item keeps its own result unless a group rule fails.
                    item.IsOK = ( itemErrors.Count == 0 );
                    returnStrings.AddRange( itemErrors );
                }

                if ( simple_duplicates )
                {
                    // "[Items]:" means no group is open and "[Item]:" means a group is open. The
                    // four values below carry the open group's count, splits seen, id and source_k
                    // from row to row.
                    string state = "[Items]:";
                    int expected_count = 0;
                    int split_count = 0;
                    int group_id = 0;
                    int group_source_k = 0;

                    // id -> list of [min_k, max_k] ranges
                    Dictionary<int,List<int[]>> dict_k2 = new Dictionary<int,List<int[]>>();
            
                    // load data
                    foreach ( dynamic item in Items )
                    {
                        int id = item.id.Value;
                        int source_k = item.source_k.Value;
                        int concentration = item.concentration.Value;
                        // The result is used as a two-element range, with index 0 read as the
                        // minimum and index 1 as the maximum in the comparisons below.
                        int[] mink_maxk = _minmax( item );
                        string bond_text = item.bond_length.Text;

                        switch ( state )
                        {
                            case "[Items]:":
                                // A split row with no open group is flagged and adds no range.
                                if ( bond_text.StartsWith( "#" ) )
                                {
                                    item.IsOK = false;
                                    returnStrings.Add( "-> k2_splits out of sequence for id " + id.ToString() );
                                }
                                else if ( bond_text == "[/Items]" )
                                {
                                    bool skip_range = false;
                                    // A data_READ row whose mode content is empty still closes
                                    // nothing and raises no error here, but its range is not
                                    // added.
                                    if ( item.GetType() == typeof( data_READ ) )
                                    {
                                        if ( item.mode.Content == "" )
                                            skip_range = true;
                                    }
                                    if ( !skip_range )
                                        AddToGroup( dict_k2 , mink_maxk , id );

                                    // For concentration 5 or 6, max_source_k must hold text.
                                    // IsMissing treats null and empty as missing.
                                    if ( concentration == 5 || concentration == 6 )
                                    {
                                        if ( IsMissing( item.max_source_k.Text ) )
                                        {
                                            item.IsOK = false;
                                            returnStrings.Add( "-> max_source_k missing for id " + id.ToString() );
                                        }
                                    }
                                }
                                else
                                {
                                    // begins a new group of splits
                                    if ( !int.TryParse( bond_text , out expected_count ) )
                                    {
                                        // TryParse leaves expected_count at 0 on failure, so this
                                        // group later expects -1 splits. Since split_count is
                                        // never negative, it also gets a count mismatch when it
                                        // ends.
                                        item.IsOK = false;
                                        returnStrings.Add( "-> bond_length not a count for id " + id.ToString() );
                                    }
                                    // The group is opened even when the count did not parse, so
                                    // the rows after it are still read as splits.
                                    split_count = 0;
                                    group_id = id;
                                    group_source_k = source_k;
                                    AddToGroup( dict_k2 , mink_maxk , id );
                                    if ( concentration == 5 || concentration == 6 )
                                    {
                                        if ( IsMissing( item.max_source_k.Text ) )
                                        {
                                            item.IsOK = false;
                                            returnStrings.Add( "-> max_source_k missing for id " + id.ToString() );
                                        }
                                    }
                                    state = "[Item]:";
                                }
                                break;

                            case "[Item]:":
                                if ( bond_text.StartsWith( "#" ) )
                                {
                                    split_count ++;
                                    // Splits must be numbered #1, #2, ... in order. split_count
                                    // counts every split row, so one misnumbered row shifts the
                                    // numbering expected for every row after it.
                                    if ( bond_text != ( "#" + split_count.ToString() ) )
                                    {
                                        item.IsOK = false;
                                        returnStrings.Add( "-> k2_splits out of sequence for id " + id.ToString() );
                                    }

                                    // source_k is checked before id. A split that differs in both
                                    // reports only the source_k message, and neither mismatch
                                    // widens the stored range.
                                    if ( source_k != group_source_k )
                                    {
                                        item.IsOK = false;
                                        returnStrings.Add( "-> k2_splits start " + source_k.ToString() + " not equal to source_k " + group_source_k.ToString() );
                                    }
                                    else if ( id != group_id )
                                    {
                                        item.IsOK = false;
                                        returnStrings.Add( "-> k2_splits id " + id.ToString() + " not equal to " + group_id.ToString() );
                                    }
                                    else
                                    {
                                        // The last range stored for this id is changed in place.
                                        // Each split widens it, so the check below measures the
                                        // span of the whole group so far, not of one split. Example: the
                                        // group holds [10,50] and split [40,140] arrives. It
                                        // overlaps, and the stored range becomes [10,140]. Its
                                        // span of 130 is over 119, so the split is flagged too.
                                        int[] last = dict_k2[ id ][ dict_k2[ id ].Count() - 1 ];

                                        bool check_overlap = true;
                                        // For a data_READ row with empty mode, only the overlap
                                        // test is skipped. Its range still widens the group and
                                        // counts toward the 119 limit.
                                        if ( item.GetType() == typeof( data_READ ) )
                                        {
                                            if ( item.mode.Content == "" )
                                                check_overlap = false;
                                        }
                                        if ( check_overlap && RangesOverlap( last , mink_maxk ) ) // check for k2 overlap
                                        {
                                            item.IsOK = false;
                                            returnStrings.Add
                                            (
                                                "-> [" + last[ 0 ].ToString() + "," + last[ 1 ].ToString() + " vs " + mink_maxk[ 0 ].ToString() + "," + mink_maxk[ 1 ].ToString() + "]"
                                            );
                                        }

                                        if ( mink_maxk[ 0 ] < last[ 0 ] )
                                        {
                                            last[ 0 ] = mink_maxk[ 0 ];
                                        }
                                        if ( mink_maxk[ 1 ] > last[ 1 ] )
                                        {
                                            last[ 1 ] = mink_maxk[ 1 ];
                                        }

                                        // Example: a group range of [10,129] spans 119 and passes,
                                        // while [10,130] spans 120 and is flagged.
                                        if ( ( last[ 1 ] - last[ 0 ] ) > 119 )
                                        {
                                            item.IsOK = false;
                                            returnStrings.Add( "-> range [" + last[ 0 ].ToString() + "," + last[ 1 ].ToString() + "] > 119" );
                                        }
                                        dict_k2[ id ][ dict_k2[ id ].Count() - 1 ] = last;
                                    }
                                }
                                else
                                {
                                    // A group with another number of splits than its count is
                                    // reported, and the row still closes it or starts the next.
                                    if ( split_count != expected_count - 1 )
                                    {
                                        // Example: a count row of 3 expects two splits. After "#1"
                                        // and "#2", split_count is 2, which equals 3 - 1, so
                                        // nothing is reported.
                                        item.IsOK = false;
                                        returnStrings.Add( "-> k2_splits count mismatch for id " + id.ToString() );
                                    }
                                    if ( bond_text == "[/Items]" )			// ends the group
                                    {
                                        // The closing row's own range is passed to AddToGroup
                                        // under its id, in the same way as a count row's range.
                                        AddToGroup( dict_k2 , mink_maxk , id );
                                        state = "[Items]:";
                                    }
                                    else
                                    {
                                        // A count row that follows a group starts the next group
                                        // directly, with no closing row in between.
                                        if ( !int.TryParse( bond_text , out expected_count ) )
                                        {
                                            item.IsOK = false;
                                            returnStrings.Add( "-> bond_length not a count for id " + id.ToString() );
                                        }
                                        // These resets mirror the group start in the "[Items]:"
                                        // branch. The state stays "[Item]:" because a group is
                                        // open again.
                                        split_count = 0;
                                        group_id = id;
                                        group_source_k = source_k;
                                        AddToGroup( dict_k2 , mink_maxk , id );
                                    }
                                }
                                break;
                        }
                    }

                    // Each pair of ranges under one id is compared once, so n ranges give n(n-1)/2
                    // checks. These messages carry a "[Items]:" prefix and do not change any row's
                    // IsOK.
                    foreach ( var key in dict_k2 )
                    {
                        int id_ = key.Key;
                        for ( int i_ = 0 ; i_ < key.Value.Count( ) ; i_ ++ )			// loop first item
                        {
                            int[] j_ = key.Value[ i_ ];
                            for ( int i2_ = i_ + 1 ; i2_ < key.Value.Count( ) ; i2_ ++ ) // compare to later items
                            {
                                int[] j2_ = key.Value[ i2_ ];
                                if ( RangesOverlap( j_ , j2_ ) )
                                {
                                    returnStrings.Add
                                    (
                                        "[Items]:-> [" + id_.ToString() + "][" + j_[ 0 ].ToString() + "," + j_[ 1 ].ToString() + " vs " + j2_[ 0 ].ToString() + "," + j2_[ 1 ].ToString() + "]"
                                    );
                                }
                            }
                        }
                    }
                }
            }
            // The caller receives messages only. Each row's IsOK has been set along the way as a
            // side effect.
            return returnStrings;
        }

        private static bool IsMissing( string text )
        {
            // Whitespace-only text is not empty, so it counts as present.
            return string.IsNullOrEmpty( text );
        }
    }
}
