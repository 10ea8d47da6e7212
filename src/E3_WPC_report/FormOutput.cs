/*
 * Implements IOutput for interactive use. Report content is saved as UTF-8 to a file chosen in a
 * save dialog. Messages and exceptions are shown in message boxes, and also passed to
 * E3Util.GetE3Util() whenever it returns an instance.
 */
namespace E3_WPC_report
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;      

    /// <summary>
    /// Output result to UI form
    /// </summary>
    public class FormOutput : IOutput
    {
        /// <summary>
        /// Save file filter
        /// </summary>
        private const string SAVE_FILE_FILTER = "E3WPC files (*.E3WPC)|*.E3WPC";

        /// <summary>
        /// Write Csv file
        /// </summary>
        /// <param name="content">Content of the report</param>
        /// <returns>Full path of the Csv file</returns>
        public string WriteCsv(string content)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = SAVE_FILE_FILTER;
            
            // DefaultExt appends .E3WPC when the user types a file name without an extension.
            dlg.DefaultExt = "E3WPC";
            dlg.RestoreDirectory = true;

            // Cancelling the dialog writes nothing, and the empty string returned stands for no
            // file.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }

            File.WriteAllText(dlg.FileName, content, Encoding.UTF8);

            return dlg.FileName;
        }

        public void WriteOutput(string message)
        {            
        }

        public void ShowMessage(string message)
        { 
            MessageBox.Show(message, Constants.APP_TITLE);

            if (E3Util.GetE3Util() != null)
            {
                E3Util.GetE3Util().PutMessageToE3(message);
            }
        }

        public void ShowError(Exception ex)
        {
            // The error box shows the stack trace and has no title, while the forwarded text
            // carries only the exception message after the export-error prefix.
            MessageBox.Show(string.Format("{0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace));

            if (E3Util.GetE3Util() != null)
            {
                E3Util.GetE3Util().PutMessageToE3(string.Format("{0}: {1}", Constants.MESSAGE_EXPORT_ERROR, ex.Message));
            }
        }
    }
}
