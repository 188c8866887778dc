using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MasterMapper
{
    /// <summary>
    /// Interaktionslogik für UserControl_Editor_RATEGROUP.xaml
    /// </summary>
    public partial class UserControl_Editor_RATEGROUP : UserControl_Editor_base
    {
        //----------------------------------------------------------------------------------------------
        // init
        //----------------------------------------------------------------------------------------------
        public UserControl_Editor_RATEGROUP() : base() // must be called first
        {
            InitializeComponent();

            theEditbuttons.callback = Action_FromEditbuttons;   // set buttons call back function
            panel.DataContext = this; // own
        }
        //----------------------------------------------------------------------------------------------
        public override void InitManagers()
        {
            // Clearing first keeps repeated calls from adding the managers twice.
            input_Rate.input_A.theCombo.Items.Clear();
            foreach(string manager in ManagerValuesEnum.AMenum())
                input_Rate.input_A.theCombo.Items.Add(manager);

            // Index 0 is taken as the empty entry; this throws nothing on an empty list but
            // selects nothing.
            input_Rate.input_A.theCombo.SelectedIndex = 0;  // select the empty field
            Set(new data_RATEGROUP());
        }
        //----------------------------------------------------------------------------------------------
        // set DataSet content into this control
        // we are forced to work with object here !
        //----------------------------------------------------------------------------------------------
        public override void Set(object theDataset)
        {
            // Throws InvalidCastException if given anything other than a data_RATEGROUP.
            data_RATEGROUP rg = (data_RATEGROUP)theDataset;

            // set values in key fields
            input_Rate.Set(rg.Rate);

            // check validity and set this to each field corresoinding
            Dictionary<string, bool> check;
            // CheckValidity must run after the fields are set; it fills check with one flag per
            // field name.
            ErrorList = rg.CheckValidity(out check);

            // Throws KeyNotFoundException if check has no "Rate_group Rate" entry.
            input_Rate.Set_IsOK(check["Rate_group Rate"]);
        }
        //----------------------------------------------------------------------------------------------
        // get DataSet content out of to this control
        // we are forced to work with object here !
        //----------------------------------------------------------------------------------------------
        public override object Get()
        {
            // Builds a fresh record each call, so edits never touch the dataset passed to Set.
            data_RATEGROUP rg = new data_RATEGROUP();

            rg.Rate = input_Rate.Get();

            return rg;
        }


    }  // eof class
}
