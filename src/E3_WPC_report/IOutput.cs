/*
 * Declares how results reach the user: messages, errors and CSV writing.
 */
using System;

namespace E3_WPC_report
{
    public interface IOutput
    {
        void WriteOutput(string message);
        string WriteCsv(string content);
        void ShowError(Exception ex);
        void ShowMessage(string message);
    }
}
