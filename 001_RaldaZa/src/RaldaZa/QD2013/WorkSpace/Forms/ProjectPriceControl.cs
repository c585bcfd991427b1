using RaldaZa.QD2013.QDCommon;

namespace RaldaZa.QD2013.WorkSpace.Forms
{
    /// <summary>
    /// The project's price tables: closing them before a calculation. This program keeps no table files open for a
    /// project (its data is the open document), so there is nothing to close.
    /// </summary>
    public class ProjectPriceControl
    {
        private static readonly ProjectPriceControl _instance = new ProjectPriceControl();

        public static ProjectPriceControl Instance
        {
            get { return _instance; }
        }

        public ProjectTableApproach TableApproach
        {
            get { return new ProjectTableApproach(); }
        }

        public class ProjectTableApproach
        {
            public void Drop关闭文件(ProjectInfomation project)
            {
            }
        }
    }

    /// <summary>
    /// The engineering's calculation files: emptying them so the next calculation starts from nothing; the engineering
    /// tables (Base1EngineeringLoader) are kept, as the price information is written to them after.
    /// This program's calculation keeps no files of its own, so there is nothing to empty.
    /// </summary>
    public class Base1EngineeringControl
    {
        private static readonly Base1EngineeringControl _instance = new Base1EngineeringControl();

        public static Base1EngineeringControl Instance
        {
            get { return _instance; }
        }

        public EngineeringFileApproach FileBuiltApproach
        {
            get { return new EngineeringFileApproach(); }
        }

        public class EngineeringFileApproach
        {
            public void BuildZero(ProjectInfomation project)
            {
            }
        }
    }
}
