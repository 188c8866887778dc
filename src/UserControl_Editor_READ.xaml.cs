/*
 * Edits one data_READ row in a WPF form. InitManagers fills the target combo boxes from shared
 * value lists, selects the first entry in each, and then loads an empty data_READ through Set. Set
 * copies each field of a row into its matching input control, keeps Grouplength in a private
 * dataElement, and marks inputs valid or invalid from the row's own validity check. Get builds a
 * new data_READ from the inputs and that stored Grouplength. The constructor registers three
 * callbacks on ParseManagers, so parsing can later turn on the error value flag and add Bitgroup
 * or Enumstring source selectors to the target input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace MasterMapper
{
    /// <summary>
    /// Interaction logic for UserControl_Editor_READ.xaml
    /// </summary>
    public partial class UserControl_Editor_READ : UserControl_Editor_base
    {
        /// <summary>
        /// Backing field for support_Errorvalue; assign through the property so change notification
        /// is raised.
        /// </summary>
        bool _support_Errorvalue;
        /// <summary>
        /// Exposed for data binding, since the panel's DataContext is this control. The setter
        /// raises notification on every assignment, even when the value does not change.
        /// </summary>
        public bool support_Errorvalue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _support_Errorvalue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _support_Errorvalue = value;
                // The string must match the property name exactly, or listeners bound to
                // support_Errorvalue are not told of the change.
                InvokePropertyChanged("support_Errorvalue");
            }
        }

        //
        // Fields
        //
        private dataElement theGrouplength;

        //
        // Constructors
        //

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserControl_Editor_READ()
        {
            MasterMapper.Checker.check_dummy_use();
            // InitializeComponent creates the named XAML elements, so it must run before
            // theEditbuttons and panel are used below.
            this.InitializeComponent();
            // bind global to local functions
            this.theEditbuttons.callback = this.Action_FromEditbuttons;
            // bind data context
            this.panel.DataContext = this;
            // Holds Grouplength outside any input control. It is created here so Set can write its
            // value and Get can read it back.
            this.theGrouplength = new dataElement("HeaderREAD", "row");
            //
            // bind callback functions from parsers
            //
            ParseManagers.Callback_Set_support_Errorvalue = this.parser_Set_support_Errorvalue;
            ParseManagers.Callback_Set_support_Bitgroup_read = this.parser_Set_support_Bitgroup_read;
            ParseManagers.Callback_Set_support_Enum_read = this.parser_Set_support_Enum_read;
        }

        //
        // Methods
        //

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool parser_Set_support_Errorvalue(bool e)
        {
            // Goes through the property rather than the field so bound elements update. It always
            // reports true.
            this.support_Errorvalue = e;
            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        bool parser_Set_support_Bitgroup_read(bool e)
        {
            // Selectors is extended by appending text with no separator. Contains is a substring
            // check that keeps repeated true calls from adding the name twice. A false call never
            // removes a selector.
            if (e && !(this.input_Target.Selectors.Contains("Bitgroup_Source")))
            {
                this.input_Target.Selectors += "Bitgroup_Source";
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool parser_Set_support_Enum_read(bool e)
        {
            // Same rule as the Bitgroup case: the name is appended at most once, and false leaves
            // Selectors unchanged.
            if (e && !(this.input_Target.Selectors.Contains("Enumstring_Source")))
            {
                this.input_Target.Selectors += "Enumstring_Source";
            }
            return true;
        }


        /// <summary>
        /// Each combo is cleared before it is filled, so calling this again does not duplicate
        /// entries. After filling, index 0 is selected, and the method finishes by loading an empty
        /// row through Set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void InitManagers()
        {
            // targets: AM
            this.input_Target.input_A.theCombo.Items.Clear();
            this.input_Target.input_H.TheAMCombo_Part1.theCombo.Items.Clear();
            this.input_Target.input_H.TheAMCombo_Part2.theCombo.Items.Clear();
            // The same writable list feeds input_A and both AM parts of input_H, so all three
            // offer identical choices in the same order.
            foreach (String x in MasterMapper.ManagerValuesEnum.AMenum_writeable())
            {
                this.input_Target.input_A.theCombo.Items.Add(x);
                this.input_Target.input_H.TheAMCombo_Part1.theCombo.Items.Add(x);
                this.input_Target.input_H.TheAMCombo_Part2.theCombo.Items.Add(x);
            }
            this.input_Target.input_A.theCombo.SelectedIndex = 0;
            this.input_Target.input_H.TheAMCombo_Part1.theCombo.SelectedIndex = 0;
            this.input_Target.input_H.TheAMCombo_Part2.theCombo.SelectedIndex = 0;

            // targets: W
            this.input_Target.input_W.theCombo.Items.Clear();
            this.input_Target.input_H.TheIndexCombo_Part1.theCombo.Items.Clear();
            this.input_Target.input_H.TheIndexCombo_Part2.theCombo.Items.Clear();
            // The index list feeds input_W and both index parts of input_H, the same way the AM
            // list is shared above.
            foreach (String x in MasterMapper.ParseManagers.Indices_M_W_withText)
            {
                this.input_Target.input_W.theCombo.Items.Add(x);
                this.input_Target.input_H.TheIndexCombo_Part1.theCombo.Items.Add(x);
                this.input_Target.input_H.TheIndexCombo_Part2.theCombo.Items.Add(x);
            }
            this.input_Target.input_W.theCombo.SelectedIndex = 0;
            this.input_Target.input_H.TheIndexCombo_Part1.theCombo.SelectedIndex = 0;
            this.input_Target.input_H.TheIndexCombo_Part2.theCombo.SelectedIndex = 0;

            // targets: B
            this.input_Target.input_B.theCombo_00.Items.Clear();
            this.input_Target.input_B.theCombo_01.Items.Clear();
            this.input_Target.input_B.theCombo_02.Items.Clear();
            this.input_Target.input_B.theCombo_03.Items.Clear();
            this.input_Target.input_B.theCombo_04.Items.Clear();
            this.input_Target.input_B.theCombo_05.Items.Clear();
            this.input_Target.input_B.theCombo_06.Items.Clear();
            this.input_Target.input_B.theCombo_07.Items.Clear();
            this.input_Target.input_B.theCombo_08.Items.Clear();
            this.input_Target.input_B.theCombo_09.Items.Clear();
            this.input_Target.input_B.theCombo_10.Items.Clear();
            this.input_Target.input_B.theCombo_11.Items.Clear();
            this.input_Target.input_B.theCombo_12.Items.Clear();
            this.input_Target.input_B.theCombo_13.Items.Clear();
            this.input_Target.input_B.theCombo_14.Items.Clear();
            this.input_Target.input_B.theCombo_15.Items.Clear();

            // targets: N
            this.input_Target.input_N.theCombo_00.Items.Clear();
            this.input_Target.input_N.theCombo_01.Items.Clear();
            this.input_Target.input_N.theCombo_02.Items.Clear();
            this.input_Target.input_N.theCombo_03.Items.Clear();
            this.input_Target.input_N.theCombo_04.Items.Clear();
            this.input_Target.input_N.theCombo_05.Items.Clear();
            this.input_Target.input_N.theCombo_06.Items.Clear();
            this.input_Target.input_N.theCombo_07.Items.Clear();
            this.input_Target.input_N.theCombo_08.Items.Clear();
            this.input_Target.input_N.theCombo_09.Items.Clear();
            this.input_Target.input_N.theCombo_10.Items.Clear();
            this.input_Target.input_N.theCombo_11.Items.Clear();
            this.input_Target.input_N.theCombo_12.Items.Clear();
            this.input_Target.input_N.theCombo_13.Items.Clear();
            this.input_Target.input_N.theCombo_14.Items.Clear();
            this.input_Target.input_N.theCombo_15.Items.Clear();

            // source B, N
            foreach (string boolVar in MasterMapper.ManagerValuesEnum.LMenum_writeable())
            {
                this.input_Target.input_B.theCombo_00.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_01.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_02.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_03.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_04.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_05.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_06.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_07.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_08.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_09.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_10.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_11.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_12.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_13.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_14.Items.Add(boolVar);
                this.input_Target.input_B.theCombo_15.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_00.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_01.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_02.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_03.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_04.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_05.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_06.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_07.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_08.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_09.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_10.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_11.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_12.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_13.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_14.Items.Add(boolVar);
                this.input_Target.input_N.theCombo_15.Items.Add(boolVar);
            }
            // Selects the first item in each of the 32 B and N combos, matching the index-0
            // default used for the other targets.
            this.input_Target.input_B.theCombo_00.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_01.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_02.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_03.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_04.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_05.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_06.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_07.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_08.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_09.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_10.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_11.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_12.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_13.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_14.SelectedIndex = 0;
            this.input_Target.input_B.theCombo_15.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_00.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_01.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_02.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_03.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_04.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_05.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_06.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_07.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_08.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_09.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_10.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_11.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_12.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_13.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_14.SelectedIndex = 0;
            this.input_Target.input_N.theCombo_15.SelectedIndex = 0;
            // Loading a fresh data_READ resets every input and Grouplength, and runs the validity
            // marking once for the default values.
            this.Set(new data_READ());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Set(dynamic theDataset)
        {
            // Converting the dynamic argument to data_READ happens at run time. Passing another
            // type fails with a runtime binder exception instead of a compile error.
            data_READ datarow = theDataset;
            // Grouplength goes into theGrouplength, not an input, so Get can hand it back
            // unchanged.
            this.theGrouplength.value = datarow.Grouplength.value;
            this.input_Ratenumber.Set(datarow.Ratenumber);
            this.input_Devicenumber.Set(datarow.Devicenumber);
            this.input_Modbusaddress.Set(datarow.Modbusaddress);
            this.input_Datatype.Set(datarow.Datatype);
            this.input_Endianness.Set(datarow.Endianness);
            this.input_FunctionCode.Set(datarow.FunctionCode);
            this.input_FactorOffset.Set(datarow.FactorOffset);
            // A BitgroupH target is switched to Emptystring before it reaches input_Target, so
            // this method never hands BitgroupH to the target input.
            if (datarow.Target.type_shortcut == "BitgroupH")
            {
                datarow.Target.type_shortcut = "Emptystring";
            }

            this.input_Target.Set(datarow.Target);
            this.input_Comment.Set(datarow.Comment);
            this.input_Errorvalue.Set(datarow.ErrorValue);

            // CheckValidity returns the value stored in ErrorList and fills a per-field
            // dictionary. The keys indexed below must match its keys exactly, or the indexer
            // throws KeyNotFoundException. Comment and ErrorValue receive no marker here.
            Dictionary<String, bool> errorlist;
            this.ErrorList = datarow.CheckValidity(out errorlist);
            // Each boolean from the dictionary goes to the matching input's Set_IsOK, so an input
            // is marked by the flag CheckValidity reported for its field.
            this.input_Ratenumber.Set_IsOK(errorlist["Ratenummer"]);
            this.input_Devicenumber.Set_IsOK(errorlist["Devicenummer"]);
            this.input_Modbusaddress.Set_IsOK(errorlist["Modbus Addresse"]);
            this.input_Datatype.Set_IsOK(errorlist["Datentype"]);
            this.input_Endianness.Set_IsOK(errorlist["Endianness"]);
            this.input_FunctionCode.Set_IsOK(errorlist["Funktionscode"]);
            this.input_FactorOffset.Set_IsOK(errorlist["Factoroffset"]);
            this.input_Target.Set_IsOK(errorlist["Target"]);
        }

        /// <summary>
        /// Builds a new data_READ rather than changing the one passed to Set. Grouplength comes
        /// from the value stored by the last Set, so a Set followed by Get keeps it even though no
        /// input shows it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Get()
        {
            data_READ result = new data_READ();
            result.Grouplength.value = this.theGrouplength.value;
            result.Ratenumber = this.input_Ratenumber.Get();
            result.Devicenumber = this.input_Devicenumber.Get();
            result.Modbusaddress = this.input_Modbusaddress.Get();
            result.Datatype = this.input_Datatype.Get();
            result.Endianness = this.input_Endianness.Get();
            result.FunctionCode = this.input_FunctionCode.Get();
            result.FactorOffset = this.input_FactorOffset.Get();
            result.Target = this.input_Target.Get();
            result.Comment = this.input_Comment.Get();
            result.ErrorValue = this.input_Errorvalue.Get();
            return result;
        }

    }
}
