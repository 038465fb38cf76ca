/*
 * Casts what GetOcx returns on the PDF ActiveX wrapper to IAcroAXDocShim, so that interface's
 * methods can be called directly on the control.
 */
using AcroPDFLib;
using AxAcroPDFLib;

namespace ImagePro
{


    public static class AcroExtensions
    {


        public static IAcroAXDocShim AsAcroPDF(this AxAcroPDF source)

        {

            return (IAcroAXDocShim)source.GetOcx();

        }
    }
}
