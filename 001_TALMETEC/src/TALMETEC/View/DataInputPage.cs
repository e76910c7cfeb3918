namespace TALMETEC.View {
    
    
    /// <summary>
    /// DataInputPage
    /// </summary>
    public partial class DataInputPage : System.Windows.Controls.Page, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            System.Windows.EventSetter eventSetter;
            switch (connectionId)
            {
            case 29:
            
            #line 349 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnFFBSupplierId_Click);
            
            #line default
            #line hidden
            break;
            case 31:
            
            #line 350 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnFFBSupplierId_Click);
            
            #line default
            #line hidden
            break;
            case 36:
            
            #line 411 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnFFBSupplierEdit_Click);
            
            #line default
            #line hidden
            break;
            case 37:
            
            #line 413 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnFFBSupplierDelete_Click);
            
            #line default
            #line hidden
            break;
            case 84:
            
            #line 170 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillExtractionComment_Click);
            
            #line default
            #line hidden
            break;
            case 442:
            
            #line 260 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillElectricityComment_Click);
            
            #line default
            #line hidden
            break;
            case 468:
            
            #line 299 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillFuelGridEdit_Click);
            
            #line default
            #line hidden
            break;
            case 469:
            
            #line 301 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillFuelGridDelete_Click);
            
            #line default
            #line hidden
            break;
            case 471:
            
            #line 303 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillFuelComment_Click);
            
            #line default
            #line hidden
            break;
            case 488:
            
            #line 305 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillEfbGridEditInfo_Click);
            
            #line default
            #line hidden
            break;
            case 490:
            
            #line 307 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillEFBComment_Click);
            
            #line default
            #line hidden
            break;
            case 511:
            
            #line 311 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillCompostComment_Click);
            
            #line default
            #line hidden
            break;
            case 533:
            
            #line 400 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSummaryEmissionComment_Click);
            
            #line default
            #line hidden
            break;
            case 535:
            
            #line 402 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Checked += new System.Windows.RoutedEventHandler(this.gridMillSummaryEmissionCheckBoxVal_Checked);
            
            #line default
            #line hidden
            break;
            case 542:
            
            #line 411 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillSumamryEmisionDescComment_Click);
            
            #line default
            #line hidden
            break;
            case 544:
            
            #line 413 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Checked += new System.Windows.RoutedEventHandler(this.GridMillSummaryDetailsCheckboxVal_Checked);
            
            #line default
            #line hidden
            break;
            case 579:
            
            #line 444 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnMillSumaryPlantingDataComment_Click);
            
            #line default
            #line hidden
            break;
            case 581:
            
            #line 446 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.CheckBox)(target)).Checked += new System.Windows.RoutedEventHandler(this.GridMillSummaryPlatingDetailsCheckboxVal_Checked);
            
            #line default
            #line hidden
            break;
            case 614:
            
            #line 484 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupplierOilMillGridEdit_Click);
            
            #line default
            #line hidden
            break;
            case 615:
            
            #line 486 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupplierOilMillGridDelete_Click);
            
            #line default
            #line hidden
            break;
            case 617:
            
            #line 488 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupPlmComment_Click);
            
            #line default
            #line hidden
            break;
            case 630:
            
            #line 497 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupplierCollectionCenterGridEdit_Click);
            
            #line default
            #line hidden
            break;
            case 631:
            
            #line 499 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupplierCollectionCenterGridDelete_Click);
            
            #line default
            #line hidden
            break;
            case 633:
            
            #line 501 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupPlmCollectionComment_Click);
            
            #line default
            #line hidden
            break;
            case 675:
            
            #line 586 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupPlantingDataComment_Click);
            
            #line default
            #line hidden
            break;
            case 711:
            
            #line 646 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupFertSourceComment_Click);
            
            #line default
            #line hidden
            break;
            case 725:
            
            #line 660 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupFieldFuelComment_Click);
            
            #line default
            #line hidden
            break;
            case 736:
            eventSetter = new System.Windows.EventSetter();
            eventSetter.Event = System.Windows.Controls.Primitives.Selector.SelectionChangedEvent;
            
            #line 671 "..\..\..\View\DataInputPage.xaml"
            eventSetter.Handler = new System.Windows.Controls.SelectionChangedEventHandler(this.GridSupPeatComboBox_SelectionChanged);
            
            #line default
            #line hidden
            ((System.Windows.Style)(target)).Setters.Add(eventSetter);
            break;
            case 741:
            
            #line 681 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupPeatComment_Click);
            
            #line default
            #line hidden
            break;
            case 764:
            
            #line 748 "..\..\..\View\DataInputPage.xaml"
            ((System.Windows.Controls.Primitives.ToggleButton)(target)).Click += new System.Windows.RoutedEventHandler(this.BtnSupCropSeqComment_Click);
            
            #line default
            #line hidden
            break;
            }
        }
    }
}
