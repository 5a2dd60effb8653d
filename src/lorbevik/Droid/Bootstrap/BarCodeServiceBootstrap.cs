/*
 * Constructing it creates one BarCodeService and drops the reference at once.
 */
using Acr.XamForms.BarCodeScanner;

namespace LorbeVik.Droid.Bootstrap
{
    public class BarCodeServiceBootstrap
    {
        public BarCodeServiceBootstrap()
        {
            new BarCodeService();
        }
    }
}
