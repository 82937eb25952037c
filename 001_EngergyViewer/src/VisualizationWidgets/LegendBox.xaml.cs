/*
 * Fills a four-entry legend whose header, colours and labels follow the dial's current display
 * mode. UpdateLegendByDialValue chooses one of three palette sources from the mode. The matching
 * Initialize method then copies that source's NO, LOW, AVERAGE and HIGH colours and labels into
 * the entries Wattage1 to Wattage4, in that order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace EngergyViewer.VisualizationWidgets
{
    /// <summary>
    /// Interaction logic for LegendBox.xaml
    /// </summary>
    public partial class LegendBox : UserControl
    {
        public LegendBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each mode is tested in its own if rather than an else-if chain. KWH_MODE, CO2_MODE and
        /// COST_MODE all share the ratio palette. A value matching none of the Dial constants
        /// leaves the header and entries unchanged.
        /// </summary>
        public void UpdateLegendByDialValue(int mode){
            if (mode == Dial.WATTAGE_MODE)
            {
                groupBox.Header = "Wattage";
                InitializeWattage();
            }
            if (mode == Dial.KWH_MODE || mode == Dial.CO2_MODE || mode == Dial.COST_MODE)
            {
                groupBox.Header = "Ratio";
                InitializeRatio();
            }
            if (mode == Dial.EFFICIENCY_MODE)
            {
                groupBox.Header = "Efficiency";
                InitializeEfficiency();
            }
        }

        /// <summary>
        /// Each entry gets a fresh brush on every call. The entries follow the same NO-to-HIGH
        /// order in all three Initialize methods.
        /// </summary>
        private void InitializeEfficiency()
        {
            Wattage1.Background = new SolidColorBrush(Efficiency.Efficiency_Color[Efficiency.NO]);
            Wattage2.Background = new SolidColorBrush(Efficiency.Efficiency_Color[Efficiency.LOW]);
            Wattage3.Background = new SolidColorBrush(Efficiency.Efficiency_Color[Efficiency.AVERAGE]);
            Wattage4.Background = new SolidColorBrush(Efficiency.Efficiency_Color[Efficiency.HIGH]);
            Wattage1.Content = Efficiency.EfficiencyLabel[Efficiency.NO];
            Wattage2.Content = Efficiency.EfficiencyLabel[Efficiency.LOW];
            Wattage3.Content = Efficiency.EfficiencyLabel[Efficiency.AVERAGE];
            Wattage4.Content = Efficiency.EfficiencyLabel[Efficiency.HIGH];
        }
        /// <summary>
        /// Same layout as the efficiency legend, but the colours and labels come from
        /// TotalKWH_CO2_Cost.
        /// </summary>
        private void InitializeRatio(){
            Wattage1.Background = new SolidColorBrush(TotalKWH_CO2_Cost.KWH_CO2_COST_Color[TotalKWH_CO2_Cost.NO]);
            Wattage2.Background = new SolidColorBrush(TotalKWH_CO2_Cost.KWH_CO2_COST_Color[TotalKWH_CO2_Cost.LOW]);
            Wattage3.Background = new SolidColorBrush(TotalKWH_CO2_Cost.KWH_CO2_COST_Color[TotalKWH_CO2_Cost.AVERAGE]);
            Wattage4.Background = new SolidColorBrush(TotalKWH_CO2_Cost.KWH_CO2_COST_Color[TotalKWH_CO2_Cost.HIGH]);
            Wattage1.Content = TotalKWH_CO2_Cost.RatioLabel[TotalKWH_CO2_Cost.NO];
            Wattage2.Content = TotalKWH_CO2_Cost.RatioLabel[TotalKWH_CO2_Cost.LOW];
            Wattage3.Content = TotalKWH_CO2_Cost.RatioLabel[TotalKWH_CO2_Cost.AVERAGE];
            Wattage4.Content = TotalKWH_CO2_Cost.RatioLabel[TotalKWH_CO2_Cost.HIGH];
        }
        /// <summary>
        /// Labels come from WATTAGE.WattageScope, so each entry shows that band's text rather than
        /// a ratio or efficiency label.
        /// </summary>
        private void InitializeWattage(){
            Wattage1.Background = new SolidColorBrush(WATTAGE.WattageColor[WATTAGE.NO]);
            Wattage2.Background = new SolidColorBrush(WATTAGE.WattageColor[WATTAGE.LOW]);
            Wattage3.Background = new SolidColorBrush(WATTAGE.WattageColor[WATTAGE.AVERAGE]);
            Wattage4.Background = new SolidColorBrush(WATTAGE.WattageColor[WATTAGE.HIGH]);
            Wattage1.Content = WATTAGE.WattageScope[WATTAGE.NO];
            Wattage2.Content = WATTAGE.WattageScope[WATTAGE.LOW];
            Wattage3.Content = WATTAGE.WattageScope[WATTAGE.AVERAGE];
            Wattage4.Content = WATTAGE.WattageScope[WATTAGE.HIGH];
        }
    }
}
