/*
 * Holds the state that the partial DataInputPage parts share: two edit flags, a selected crop
 * sequestration profile ID, some looked-up values and tables, the models and data services the
 * parts read and write, and the popup windows they open. Nothing in this part creates a service,
 * model or table. Each one stays null until another part assigns it, so using one before then
 * throws NullReferenceException.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using GarveLin.Data.DataModel;
using GarveLin.Data.DataService;
using GarveLin.Data.VirtualModel;
using TALMETEC.View.Popups;

namespace TALMETEC.View
{
    /// <summary>
    /// Fields of DataInputPage that the other parts use; they stood only in the older
    /// DataInputPage.xaml.cs, which stays out of the build.
    /// </summary>
    public partial class DataInputPage : Page
    {
        /// <summary>
        /// These initialisers set the values C# already gives fields, false for the flags and 0 for
        /// the ID, so removing them changes nothing.
        /// </summary>
        private bool isMillPKCrushingEdit = false;
        private bool isMillPOMEEdit = false;
        private int CropSequestrationSelectedProfileID = 0;

        /// <summary>
        /// The two doubles start at 0.0 and the DataTables at null until they are assigned.
        /// </summary>
        private double millElectricityEmissionCoefficientValue;
        private double ffbSupplierProductionValue;
        private DataTable dtCropSeqCombo;
        private DataTable dtPeatCombo;

        /// <summary>
        /// The three mill input models have no initialiser and start null like the services below.
        /// </summary>
        private MillInputProductionModel millInputProductionModel;
        private MillInputPKCrushingModel millInputPKCrushingModel;
        private MillInputPKSModel millInputPKSModel;

        private List<PeatManagementVM> peatManagementVMList;
        private MillInputPKCrushingService millInputPKCrushingService;
        private MillInputPKSService millInputPKSService;
        private DefaultValueMillService defaultValueMillService;
        private MillInputElectricityService millInputElectricityService;
        private MillInputMillFuelService millInputMillFuelService;
        private MillInputEFBService millInputEFBService;
        private DefaultValueFertiliserService defaultValueFertiliserService;
        private DefaultValuePlantationService defaultValuePlantationService;
        private MillInputCompostService millInputCompostService;
        private DefaultValuePreviousLUCService defaultValuePreviousLUCService;
        private DefaultValuePeatService defaultValuePeatService;
        private DefaultValueCropSequestrationService defaultValueCropSequestrationService;
        /// <summary>
        /// Each popup window field starts null, as does cropSequestrationProfileFormWindow below
        /// even without an initialiser. A field reads non-null only after a window object has been
        /// assigned to it.
        /// </summary>
        private FFBSupplierInfoFormWindow fFBSupplierInfoFormWindow = null;
        private PksDescriptionFormWindow pksDescriptionFormWindow = null;
        private MillFuelWindow millFuelWindow = null;
        private EfbOtherDescWindow efbOtherDescWindow = null;
        private PalmOilMillFormWindow palmOilMillFormWindow = null;
        private CollectionCenterFormWindow collectionCenterFormWindow = null;
        private SupplierPlantationDataConservationTypeWindow supplierPlantationDataConservationTypeWindow = null;
        private PreviousLUCWindow previousLUCWindow = null;
        private CropSequestrationProfileFormWindow cropSequestrationProfileFormWindow;
        private SuplierEmissionCalculationSheetWindow suplierEmissionCalculationSheetWindow = null;
        private MillEmissionCalculationWindow millEmissionCalculationWindow = null;
    }
}
