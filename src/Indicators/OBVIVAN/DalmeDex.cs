/*
 * Tints the chart background and plays buy or sell sounds from a 20-bar MoneyFlowOscillator
 * reading scaled by 100. Readings above Sensitivity tint the bar with the up brush, and readings
 * below its negative tint it with the down brush. The first bar of each run beyond a threshold
 * plays a sound only if the trend flags change. bUpColor and bDownColor remember which side tinted
 * last. A diamond is drawn when the reading passes the opposite BounceArea threshold while that
 * side is still held.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows.Media;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Data;
#endregion

namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
    public class DalmeDex : Indicator
    {
        #region Variables
        /// <summary>
        /// bDownTrend starts true, so a first run above the threshold plays the buy sound but a
        /// first run below it plays nothing.
        /// </summary>
        bool bDownTrend = true, bUpTrend;
        /// <summary>
        /// Counts consecutive bars beyond either threshold and resets only inside ±Sensitivity; a
        /// jump straight from one side to the other keeps counting, so no sound plays on that bar.
        /// </summary>
        int nPlayCount;

        /// <summary>
        /// Compared against the oscillator times 100; for example, 0.14 becomes 14, which is above
        /// 13.5, so the bar is up.
        /// </summary>
        double dSensitivity = 13.5;
        Brush eUpSensitivityColor = Brushes.Green;
        Brush eDownSensitivityColor = Brushes.Red;
        /// <summary>
        /// Percent value, divided by 100 when it is applied as brush opacity.
        /// </summary>
        int nBackgroundOpacity = 30;

        bool bDisplayBounceDiamond = true;
        /// <summary>
        /// Threshold for the counter-move diamonds, on the same ×100 scale as dSensitivity.
        /// </summary>
        double dBounceArea = 9.9;
        Brush eUpBounceArea = Brushes.Lavender;
        Brush eDownBounceColor = Brushes.Blue;

        bool bDownColor;
        bool bPlayCrossoverSound = true;
        bool bUpColor;
        bool bHit;

        #endregion

        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {
                Description = @"Enter the description for your new custom Indicator here.";
                Name = "DalmeDex";
                // Each bar is processed once at its close, so nPlayCount counts closed bars.
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Left;
                IsSuspendedWhileInactive = true;

                // Default sound paths are built under the platform install directory.
                BuySoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\BuySignal.wav";
                SellSoundFile = NinjaTrader.Core.Globals.InstallDir + @"\sounds\ABC123Tradersounds\SellSignal.wav";
            }
        }

        protected override void OnBarUpdate()
        {

            // Skips the first ten bars.
            if (CurrentBar < 10) return;

            double moneyFlow = MoneyFlowOscillator(20)[0] * 100;

            // The up branch runs first and updates the color flags before the bounce checks below
            // read them.
            if (moneyFlow > dSensitivity)
            {
                nPlayCount++;
                if (nPlayCount == 1)
                {
                    if (bPlayCrossoverSound && !bUpTrend)
                    {
                        bUpTrend = true;
                        bDownTrend = false;
                        PlaySound(BuySoundFile);
                    }
                }
                // Fires only on the first up bar after a down tint, or on the first up bar ever.
                if (bUpColor == false)
                {
                    bUpColor = true;
                    bDownColor = false;
                    bHit = false;
                }
                BackBrush = eUpSensitivityColor;
                // The configured brush is cloned so that setting opacity leaves the user's brush
                // unchanged; freezing makes the copy immutable before it becomes the bar's
                // background.
                Brush bgBrush = BackBrush.Clone();
                bgBrush.Opacity = nBackgroundOpacity / 100.0;
                bgBrush.Freeze();
                BackBrush = bgBrush;
            }
            else if (moneyFlow < -dSensitivity)
            {
                nPlayCount++;
                if (nPlayCount == 1)
                {
                    if (bPlayCrossoverSound && !bDownTrend)
                    {
                        bUpTrend = false;
                        bDownTrend = true;
                        PlaySound(SellSoundFile);
                    }
                }
                // Mirror of the up case: flags switch only when the last tint was up or there was
                // none.
                if (bDownColor == false)
                {
                    bUpColor = false;
                    bDownColor = true;
                    bHit = false;
                }
                BackBrush = eDownSensitivityColor;
                Brush bgBrush = BackBrush.Clone();
                bgBrush.Opacity = nBackgroundOpacity / 100.0;
                bgBrush.Freeze();
                BackBrush = bgBrush;
            }
            else
            {
                nPlayCount = 0;
            }

            // Writes the run count to the output window on every processed bar.
            Print(nPlayCount);

            // Because the down branch above already clears bUpColor when the reading is below
            // -Sensitivity, this diamond appears only for readings between -Sensitivity and
            // -BounceArea. With the defaults, that is -13.5 < x < -9.9. If BounceArea is at least
            // Sensitivity, it never appears.
            if (moneyFlow < -dBounceArea)
            {
                if (bUpColor)
                {
                    if (bDisplayBounceDiamond)
                    {
                        // The tag includes CurrentBar, so each bar gets its own diamond and older
                        // ones stay on the chart.
                        Draw.Diamond(
                            this,
                            "ebnce" + CurrentBar, //tag
                            false,
                            Time[0], 
                            Low[0], 
                            eUpBounceArea
                        );
                    }
                    bHit = true;
                }
            }

            // Mirror case: a reading between BounceArea and Sensitivity while the down tint is
            // still held draws a diamond at the bar's high.
            if (moneyFlow > dBounceArea)
            {
                if (bDownColor)
                {
                    if (bDisplayBounceDiamond)
                    {
                        NinjaTrader.NinjaScript.DrawingTools.Draw.Diamond(
                            this,
                            "ebnce" + CurrentBar, //tag
                            false,
                            Time[0],
                            High[0], //value
                            eDownBounceColor
                        );
                    }
                    bHit = true;
                }
            }
        }

        #region Properties
        [Display(Name = "Sensitivity", Order = 1, GroupName = "Sensitivity")]
        public double Sensitivity
        {
            get { return dSensitivity; }
            // Negative input is clamped to zero, so every reading above zero counts as up and
            // every reading below zero counts as down.
            set { dSensitivity = Math.Max(0, value); }
        }

        [Display(Name = "Up Color", Description = @"", Order = 5, GroupName = "Sensitivity")]
        [XmlIgnore()]
        public Brush UpSensitivityColor
        {
            get { return eUpSensitivityColor; }
            set { eUpSensitivityColor = value; }
        }

        /// <summary>
        /// The Brush property is excluded from XML, so this string form, converted through the
        /// Serialize helpers, is what saves and restores the color.
        /// </summary>
        [Browsable(false)]
        public string eUpSensitivityColorSerialize
        {
            get { return Serialize.BrushToString(eUpSensitivityColor); }
            set { eUpSensitivityColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Down Color", Description = @"", Order = 6, GroupName = "Sensitivity")]
        [XmlIgnore()]
        public Brush DownSensitivityColor
        {
            get { return eDownSensitivityColor; }
            set { eDownSensitivityColor = value; }
        }

        [Browsable(false)]
        public string eDownSensitivityColorSerialize
        {
            get { return Serialize.BrushToString(eDownSensitivityColor); }
            set { eDownSensitivityColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Background Opacity (0 - 100)", Order = 9, GroupName = "Sensitivity")]
        public int BackgroundOpacity
        {
            get { return nBackgroundOpacity; }
            // Clamped to a minimum of 1; no upper clamp is applied, despite the 0–100 label.
            set { nBackgroundOpacity = Math.Max(1, value); }
        }

        [Display(Name = "Display Bounce Back Diamond", Description = @"", Order = 19, GroupName = "Sensitivity")]
        public bool DisplayBounceDiamond
        {
            get { return bDisplayBounceDiamond; }
            set { bDisplayBounceDiamond = value; }
        }

        [Display(Name = "Snap Back Sensitivity", Order = 20, GroupName = "Sensitivity")]
        public double BounceArea
        {
            get { return dBounceArea; }
            // Clamped to zero or above; the diamonds need this value to be below Sensitivity to
            // appear.
            set { dBounceArea = Math.Max(0, value); }
        }

        [Display(Name = "Up Bounce Color", Description = @"", Order = 21, GroupName = "Sensitivity")]
        [XmlIgnore()]
        public Brush UpBounceArea
        {
            get { return eUpBounceArea; }
            set { eUpBounceArea = value; }
        }

        [Browsable(false)]
        public string eUpBounceAreaSerialize
        {
            get { return Serialize.BrushToString(eUpBounceArea); }
            set { eUpBounceArea = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Down Color", Description = @"", Order = 22, GroupName = "Sensitivity")]
        [XmlIgnore()]
        public Brush DownBounceColor
        {
            get { return eDownBounceColor; }
            set { eDownBounceColor = value; }
        }

        [Browsable(false)]
        public string eDownBounceColorSerialize
        {
            get { return Serialize.BrushToString(eDownBounceColor); }
            set { eDownBounceColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Play Alert Sound", Description = @"", Order = 2, GroupName = "Entry")]
        public bool PlayCrossoverSound
        {
            get { return bPlayCrossoverSound; }
            set { bPlayCrossoverSound = value; }
        }

        [Display(Name = "Buy Alert sound", Order = 3, GroupName = "Entry")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string BuySoundFile { get; set; }

        [Display(Name = "Sell Alert sound", Order= 4, GroupName = "Entry")]
        [PropertyEditor("NinjaTrader.Gui.Tools.FilePathPicker", Filter = "Wav Files (*.wav)|*.wav")]
        public string SellSoundFile { get; set; }
        #endregion
    }
}
