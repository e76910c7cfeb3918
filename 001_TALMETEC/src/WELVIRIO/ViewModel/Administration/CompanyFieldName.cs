namespace WELVIRIO.ViewModel.Administration
{
    /// <summary>
    /// IDs of plantation default values (T_GHG_DefaultValuePlantationForAdmin) read one at a time
    /// through DefaultValuePlantationService.GetValueByID.
    /// </summary>
    public static class CompanyFieldName
    {
        /// <summary>
        /// Sea transport factor, per tonne-kilometre to the mill.
        /// </summary>
        public const int defaultvalueseatransporttmtotmill = 1;

        /// <summary>
        /// Road transport factor, per tonne-kilometre to the mill.
        /// </summary>
        public const int defaultvalueroadtransporttmtotmill = 2;
    }
}
