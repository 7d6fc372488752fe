/*
 * Fills the main form's statistics and device-info text boxes and builds the CSV metadata block
 * that goes before exported readings. Each method finds the open form named Form1 and reaches its
 * text boxes by control name inside a group box, so those names must match the form layout. Empty
 * input (an empty dose list or a null envelope) blanks the boxes, and in that case the CSV method
 * returns an empty string. The separator comes from the current culture, the same one
 * SingleDataReader splits files on, so export and import must run under matching cultures.
 */
using DosismessgeraetFormsApp.data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;


namespace DosismessgeraetFormsApp
{
    class DataView
    {
        /// <summary>
        /// Shows count, min, max, mean, sample standard deviation and coefficient of variation.
        /// Form1 must be open and each named control must exist and be a TextBox; otherwise a
        /// lookup yields null and the assignment throws.
        /// </summary>
        protected void updateStatisticView(List<float> doseValueList){
            var mainForm = Application.OpenForms["Form1"];
            var SessionsCountTextBox    = (mainForm.Controls["groupBox2"].Controls["textBox4"] as TextBox);
            var DoseValueMinTextBox     = (mainForm.Controls["groupBox2"].Controls["textBox5"] as TextBox);
            var DoseValueMaxTextBox     = (mainForm.Controls["groupBox2"].Controls["textBox6"] as TextBox);
            var DoseValueAvgTextBox     = (mainForm.Controls["groupBox2"].Controls["textBox7"] as TextBox);
            var DoseValueStDevTextBox   = (mainForm.Controls["groupBox2"].Controls["textBox8"] as TextBox);
            var DoseValueVarianceTextBox= (mainForm.Controls["groupBox2"].Controls["textBox9"] as TextBox);
            
            IQueryable<float> doseValuesQuery = doseValueList.AsQueryable<float>();
            int sessionSet = doseValuesQuery.Count();

            // The empty case is handled separately because Min, Max and Average throw on an empty
            // sequence.
            if (sessionSet == 0)
            {
                SessionsCountTextBox.Text = "";
                DoseValueMinTextBox.Text = "";
                DoseValueMaxTextBox.Text = "";
                DoseValueAvgTextBox.Text = "";
                DoseValueStDevTextBox.Text = "";
                DoseValueVarianceTextBox.Text = "";
            }
            else
            {
                SessionsCountTextBox.Text = sessionSet.ToString();
                DoseValueMinTextBox.Text = Utils.formatFloatAsString(doseValuesQuery.Min());
                DoseValueMaxTextBox.Text = Utils.formatFloatAsString(doseValuesQuery.Max());
                DoseValueAvgTextBox.Text = Utils.formatFloatAsStringTwoPrecisionPoints(doseValuesQuery.Average());
                // For doses 2 and 4 the mean is 3, the standard deviation is sqrt(2/1) ≈ 1.41, and
                // the coefficient is 1.41/3, shown as 0.47.
                DoseValueStDevTextBox.Text = Utils.formatDoubleAsStringTwoPrecisionPoints(Utils.CalculateStandardDeviation(doseValuesQuery));
                DoseValueVarianceTextBox.Text = Utils.formatDoubleAsStringTwoPrecisionPoints(Utils.CoefficientOfVariance(doseValuesQuery));
            }
        }

        protected void updateGeneral(DataEnvelope envelope){
            var mainForm = Application.OpenForms["Form1"];
            var readingDate         = (mainForm.Controls["groupBox4"].Controls["textBox10"] as TextBox);
            var firmwareVersion     = (mainForm.Controls["groupBox4"].Controls["textBox11"] as TextBox);
            var foilType            = (mainForm.Controls["groupBox4"].Controls["textBox12"] as TextBox);
            var foilFactor          = (mainForm.Controls["groupBox4"].Controls["textBox13"] as TextBox);
            var deviceFactor        = (mainForm.Controls["groupBox4"].Controls["textBox14"] as TextBox);

            if (envelope != null)
            {
                readingDate.Text        = envelope.dateToString();
                firmwareVersion.Text    = envelope.firmwareVersionToString();
                foilType.Text           = envelope.foilTypeDisplayName();
                foilFactor.Text         = envelope.foilFactorToString();
                deviceFactor.Text       = envelope.deviceFactorToString();
            }
            else
            {
                readingDate.Text        = "";
                firmwareVersion.Text    = "";
                foilType.Text           = "";
                foilFactor.Text         = "";
                deviceFactor.Text       = "";
            }
        }

        /// <summary>
        /// Maps a foil type code to its display label; any code other than 1 or 2 gets the same
        /// label as 0.
        /// </summary>
        internal static string foilTypeName(int type)
        {
            switch (type)
            {
                case 0:
                    return "0 - gray";
                case 1:
                    return "1 - clear";
                case 2:
                    return "2 - blue";
                default:
                    return "0 - gray";
            }
        }
        
        /// <summary>
        /// Returns two lines, a header row and one value row, or an empty string when envelope is
        /// null. Values are joined by the separator padded with spaces, e.g. "a ; b" under a
        /// semicolon culture. Foil type is written with foilTypeToString, not the display name
        /// shown on screen.
        /// </summary>
        protected string envelopeDataToCSV(DataEnvelope envelope)
        {
            var csvBuilder = new StringBuilder();
            
            
            if (envelope != null)
            {
                csvBuilder.Append(string.Format(@"date{0} firmwareVersion{0} foilType{0} foilFactor{0} deviceFactor", Utils.getListSeparator() ));
                csvBuilder.Append(Environment.NewLine);
                string csvLineSeparator = string.Format(@" {0} ", Utils.getListSeparator() );

                csvBuilder.Append(envelope.dateToString());
                csvBuilder.Append(csvLineSeparator);
                csvBuilder.Append(envelope.firmwareVersionToString());
                csvBuilder.Append(csvLineSeparator);
                csvBuilder.Append(envelope.foilTypeToString());
                csvBuilder.Append(csvLineSeparator);
                csvBuilder.Append(envelope.foilFactorToString());
                csvBuilder.Append(csvLineSeparator);
                csvBuilder.Append(envelope.deviceFactorToString());
                csvBuilder.Append(Environment.NewLine);
            }
            
            return csvBuilder.ToString();
        }
    }
}
