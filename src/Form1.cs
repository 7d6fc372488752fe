/*
 * Main window that loads a reading from the device or from a chosen CSV file, shows it through
 * SingleDataView, and can export the last loaded reading as CSV. Both load paths end in
 * showSingleData. That method keeps the reading in singleData, refreshes the view and enables the
 * save button, which the designer creates disabled.
 */
using DosismessgeraetFormsApp.data;
using System;
using System.IO;
using System.Windows.Forms;

namespace DosismessgeraetFormsApp
{
    public partial class Form1 : Form
    {
        private SingleDataReader singleDataReader = new SingleDataReader();
        private SingleDataView singleDataView = new SingleDataView();
        /// <summary>
        /// Last reading shown. It is null until the first load, which is why saving stays disabled
        /// until then.
        /// </summary>
        private DeviceData<SingleDataPoints> singleData;

        public Form1()
        {
            InitializeComponent();
        }

        private void readDeviceButton_Click(object sender, EventArgs e)
        {
            try
            {
                showSingleData(singleDataReader.loadSingleDataFromDevice());
            }
            catch (DeviceAccessException exception)
            {
                // A device failure only shows a message box; the previous reading and the view
                // stay as they were.
                MessageBox.Show(exception.Message);
            }
        }

        private void openFileButton_Click(object sender, EventArgs e)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CSV files (*.csv)|*.csv";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    showSingleData(singleDataReader.loadSingleDataFromFile(openFileDialog.FileName));
                }
            }
        }

        private void saveCsvButton_Click(object sender, EventArgs e)
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    File.WriteAllText(saveFileDialog.FileName, singleDataView.singleDataToCSV(singleData));
                }
            }
        }

        private void showSingleData(DeviceData<SingleDataPoints> singleData)
        {
            this.singleData = singleData;
            singleDataView.updateView(singleData);
            saveCsvButton.Enabled = true;
        }
    }
}
