/*
 * Edits one data_WRITE record. InitManagers fills the source combo boxes from ManagerValuesEnum
 * and then loads a default data_WRITE through Set. Set copies each field of a record into its
 * input control and colours the checked controls by the result of CheckValidity. Get builds a new
 * data_WRITE back from the controls. Grouplength travels from Set to Get through a private field
 * instead of a control, so a record passed through Set and Get keeps its group length unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using Encryption;
using System.Windows.Controls;

namespace MasterMapper
{
    public partial class UserControl_Editor_WRITE : UserControl_Editor_base
    {
        public UserControl_Editor_WRITE()
        {
            InitializeComponent();
            // Hooks the edit buttons to Action_FromEditbuttons so their actions reach this editor.
            theEditbuttons.callback = Action_FromEditbuttons;
            // Binds the panel to this control, so bindings inside the panel resolve against this
            // editor's members.
            panel.DataContext = this;
            
            // Group length is not shown in any control; it is held here so Set and Get carry it
            // through unchanged, starting as a placeholder until Set overwrites it.
            theGrouplength = new dataElement("Grouplength", "10");
        }

        /// <summary>
        /// Apart from the constructor, only Set writes this field and only Get reads it in this
        /// class.
        /// </summary>
        dataElement theGrouplength;

        /// <summary>
        /// Fills the A combo from AMenum and all sixteen B combos from LMenum, selects the first
        /// entry of each, then shows a default data_WRITE so the controls start from a consistent
        /// record.
        /// </summary>
        public override void InitManagers()
        {
            // Clearing first keeps a repeated call from appending a second copy of every entry.
            input_Source.input_A.theCombo.Items.Clear();
            foreach (var s in ManagerValuesEnum.AMenum()) input_Source.input_A.theCombo.Items.Add(s);
            // Picks the first entry so the combo does not start with nothing selected.
            input_Source.input_A.theCombo.SelectedIndex = 0;

            input_Source.input_B.theCombo_00.Items.Clear();
            input_Source.input_B.theCombo_01.Items.Clear();
            input_Source.input_B.theCombo_02.Items.Clear();
            input_Source.input_B.theCombo_03.Items.Clear();
            input_Source.input_B.theCombo_04.Items.Clear();
            input_Source.input_B.theCombo_05.Items.Clear();
            input_Source.input_B.theCombo_06.Items.Clear();
            input_Source.input_B.theCombo_07.Items.Clear();
            input_Source.input_B.theCombo_08.Items.Clear();
            input_Source.input_B.theCombo_09.Items.Clear();
            input_Source.input_B.theCombo_10.Items.Clear();
            input_Source.input_B.theCombo_11.Items.Clear();
            input_Source.input_B.theCombo_12.Items.Clear();
            input_Source.input_B.theCombo_13.Items.Clear();
            input_Source.input_B.theCombo_14.Items.Clear();
            input_Source.input_B.theCombo_15.Items.Clear();

            // Each LMenum entry goes into all sixteen B combos in the same order, so every B combo
            // offers the same list, index for index.
            foreach (var s in ManagerValuesEnum.LMenum())
            {
                input_Source.input_B.theCombo_00.Items.Add(s);
                input_Source.input_B.theCombo_01.Items.Add(s);
                input_Source.input_B.theCombo_02.Items.Add(s);
                input_Source.input_B.theCombo_03.Items.Add(s);
                input_Source.input_B.theCombo_04.Items.Add(s);
                input_Source.input_B.theCombo_05.Items.Add(s);
                input_Source.input_B.theCombo_06.Items.Add(s);
                input_Source.input_B.theCombo_07.Items.Add(s);
                input_Source.input_B.theCombo_08.Items.Add(s);
                input_Source.input_B.theCombo_09.Items.Add(s);
                input_Source.input_B.theCombo_10.Items.Add(s);
                input_Source.input_B.theCombo_11.Items.Add(s);
                input_Source.input_B.theCombo_12.Items.Add(s);
                input_Source.input_B.theCombo_13.Items.Add(s);
                input_Source.input_B.theCombo_14.Items.Add(s);
                input_Source.input_B.theCombo_15.Items.Add(s);
            }

            // Index 0 is the first LMenum entry, the same default for each B combo.
            input_Source.input_B.theCombo_00.SelectedIndex = 0;
            input_Source.input_B.theCombo_01.SelectedIndex = 0;
            input_Source.input_B.theCombo_02.SelectedIndex = 0;
            input_Source.input_B.theCombo_03.SelectedIndex = 0;
            input_Source.input_B.theCombo_04.SelectedIndex = 0;
            input_Source.input_B.theCombo_05.SelectedIndex = 0;
            input_Source.input_B.theCombo_06.SelectedIndex = 0;
            input_Source.input_B.theCombo_07.SelectedIndex = 0;
            input_Source.input_B.theCombo_08.SelectedIndex = 0;
            input_Source.input_B.theCombo_09.SelectedIndex = 0;
            input_Source.input_B.theCombo_10.SelectedIndex = 0;
            input_Source.input_B.theCombo_11.SelectedIndex = 0;
            input_Source.input_B.theCombo_12.SelectedIndex = 0;
            input_Source.input_B.theCombo_13.SelectedIndex = 0;
            input_Source.input_B.theCombo_14.SelectedIndex = 0;
            input_Source.input_B.theCombo_15.SelectedIndex = 0;
            // Runs after the combos are filled, so the inputs, validity colours and ErrorList all
            // reflect a default record.
            Set(new data_WRITE());
        }


        /// <summary>
        /// The cast throws InvalidCastException if the argument is not a data_WRITE.
        /// </summary>
        public override void Set(object theDataset)
        {
            // Convert argument to actual dataset (==what we asked for)
            data_WRITE theData = (data_WRITE)theDataset;

            // Set global variables
            theGrouplength.value = theData.Grouplength.value;

            // Set controls
            input_Ratenumber.Set(theData.Ratenumber);
            input_Devicenumber.Set(theData.Devicenumber);
            input_Modbusaddress.Set(theData.Modbusaddress);
            input_Datatype.Set(theData.Datatype);
            input_Endianness.Set(theData.Endianness);
            input_FunctionCode.Set(theData.FunctionCode);
            input_FactorOffset.Set(theData.FactorOffset);
            input_Source.Set(theData.Source);
            input_Comment.Set(theData.Comment);

            // Check validity
            Dictionary<string, Boolean> validityCheck;
            // CheckValidity returns the error list and fills validityCheck with one flag per field
            // name. The lookups below throw KeyNotFoundException if one of these names is missing
            // from the dictionary.
            ErrorList = theData.CheckValidity(out validityCheck);
            
            // Set background colour based on validity of argument data
            input_Ratenumber.Set_IsOK(validityCheck["Ratenumber"]);
            input_Devicenumber.Set_IsOK(validityCheck["Devicenumber"]);
            input_Modbusaddress.Set_IsOK(validityCheck["Modbusaddress"]);
            input_Datatype.Set_IsOK(validityCheck["Datatype"]);
            input_Endianness.Set_IsOK(validityCheck["Endianness"]);
            input_FunctionCode.Set_IsOK(validityCheck["FunctionCode"]);
            input_FactorOffset.Set_IsOK(validityCheck["FactorOffset"]);
            // Comment has no Set_IsOK call, so it is never coloured by validity.
            input_Source.Set_IsOK(validityCheck["Source"]);
        }

        /// <summary>
        /// Builds a fresh data_WRITE from the current controls instead of editing the object given
        /// to Set, so each call returns a new object. Grouplength comes from the held field.
        /// </summary>
        public override object Get()
        {
            data_WRITE theData = new data_WRITE();

            // Set Vars
            theData.Grouplength.value = theGrouplength.value;

            // Get control
            theData.Ratenumber = input_Ratenumber.Get();
            theData.Devicenumber = input_Devicenumber.Get();
            theData.Modbusaddress = input_Modbusaddress.Get();
            theData.Datatype = input_Datatype.Get();
            theData.Endianness = input_Endianness.Get();
            theData.FunctionCode = input_FunctionCode.Get();
            theData.FactorOffset = input_FactorOffset.Get();
            theData.Source = input_Source.Get();
            theData.Comment = input_Comment.Get();

            return theData;
        }
    }
}
