using System;
using System.Windows.Forms;

namespace DosismessgeraetFormsApp
{
    public partial class Form1 : Form
    {
        private SingleDataReader singleDataReader = new SingleDataReader();
        private SingleDataView singleDataView = new SingleDataView();

        public Form1()
        {
            InitializeComponent();
        }

        private void readDeviceButton_Click(object sender, EventArgs e)
        {
            try
            {
                singleDataView.updateView(singleDataReader.loadSingleDataFromDevice());
            }
            catch (DeviceAccessException exception)
            {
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
                    singleDataView.updateView(singleDataReader.loadSingleDataFromFile(openFileDialog.FileName));
                }
            }
        }
    }
}
