namespace MasterMapper
{
    /// <summary>
    /// One manager value: its text shown in the GUI and its five-character name in the map file.
    /// </summary>
    public struct ManagerValuesInfo
    {
        public string nameForGUI;
        public string nameForFILE;

        public ManagerValuesInfo(string nameForGUI, string nameForFILE)
        {
            this.nameForGUI = nameForGUI;
            this.nameForFILE = nameForFILE;
        }
    }
}
