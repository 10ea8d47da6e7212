/*
 * Registers FormOutput as the IOutput service in an Autofac container, publishes that container
 * through AFContainer.Container, then runs the report export.
 */
using System;
using System.Windows.Forms;
using Autofac;

namespace E3_WPC_report
{
    internal static class Program
    {
        /// <summary>
        /// Windows Forms dialogs and message boxes need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterType<FormOutput>().As<IOutput>().InstancePerLifetimeScope();
            AFContainer.Container = builder.Build();

            WpcReport reporter = new WpcReport();
            reporter.ExportCsv();
        }       
    }
}
