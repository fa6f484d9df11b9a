/*
 * Holds a channel and a light type, both fixed at construction; the first use of the type requires
 * a licence.
 */
using System.ComponentModel;

namespace VenderScriptLib
{
    [LicenseProvider(typeof(LicenceProviderImpl))]
    public class PlcCtrl
    {
        static PlcCtrl()
        {
            // Throws when no licence is granted, which leaves the type unusable.
            LicenseManager.Validate(typeof(PlcCtrl));
        }

        public PlcCtrl(int ch,int lightType)
        {
            Channle = ch;
            Light = lightType;
        }

        /// <summary>
        /// MLController提供源的通道
        /// </summary>
        public int Channle { get; private set; }

        /// <summary>
        /// 光源类型
        /// </summary>
        public int Light { get; private set; }
    }
}
