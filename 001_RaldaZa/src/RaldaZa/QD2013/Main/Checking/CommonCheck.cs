using System;
using RaldaZa.QD2013.Model;
using RaldaZa.QD2013.QDBusiness;

namespace RaldaZa.QD2013.Main.Checking
{
    /// <summary>
    /// Checks of an opened document that the main window runs (AppWorkspace.CheckRgfxsWjtzProblem).
    /// </summary>
    public class CommonCheck
    {
        private readonly Document _document;

        public CommonCheck(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Puts the labour (RG) and labour-and-tools (GGJ) file adjustments in force from today.
        /// </summary>
        public void FillRgGsAndGj()
        {
            foreach (WjtzXm xm in _document.WjtzXms)
            {
                if (xm.Lsdm == "RG" || xm.Lsdm == "GGJ")
                {
                    xm.IsExec = true;
                    xm.PerformDate = DateTime.Today;
                }
            }
        }
    }
}
