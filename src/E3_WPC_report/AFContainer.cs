/*
 * Holds one shared Autofac container for resolving the output service; Container must be assigned
 * before either method runs.
 */
using Autofac;

namespace E3_WPC_report
{
    public static class AFContainer
    {
        public static IContainer Container { get; set; }

        public static IOutput GetOutputInterface()
        {
            return Container.Resolve<IOutput>();
        }

        public static void Release()
        {
            Container.Dispose();
            Container = null;
        }
    }
}
