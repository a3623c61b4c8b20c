/*
 * Declares a per-type log4net logger and a parameterless delegate type, BezarEventHandler, for
 * this partial form class.
 */
using System.Windows.Forms;
using System.Data.Objects;
using System.Reflection;
using Ber.Konstans;

namespace Ber
{
    public partial class SzamfejtesEgyebForm : SzamfejtesAlapForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public delegate void BezarEventHandler();
    }
}
