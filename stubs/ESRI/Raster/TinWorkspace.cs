// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesFile TinWorkspaceFactoryClass): a TIN workspace is a folder;
// its TIN datasets are the "<name>.tin" files that TinClass.SaveAs writes there. Paths written with '\' are
// read with this system's separator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.DataSourcesFile
{
    /// <summary>
    /// TIN 工作空间工厂: 以文件夹为工作空间, 其中的 .tin 文件为三角网数据集.
    /// </summary>
    public class TinWorkspaceFactoryClass : IWorkspaceFactory
    {
        /// <summary>
        /// Opens the folder as a TIN workspace. The folder must exist (as written, or with its '\' separators
        /// read as this system's).
        /// </summary>
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            if (string.IsNullOrEmpty(fileName)) throw new ArgumentException("No folder given.", "fileName");
            string strFolder = Path.GetFullPath(TinClass.ToLocalPath(fileName));
            if (!Directory.Exists(strFolder) && !Directory.Exists(fileName)) throw new COMException("The TIN workspace folder does not exist: " + fileName);
            return new TinWorkspace(strFolder);
        }

        /// <summary>Creates the folder Name in parentDirectory (kept when it exists); Open on the name gives the workspace.</summary>
        public IWorkspaceName Create(string parentDirectory, string Name, IPropertySet ConnectionProperties, int hWnd)
        {
            string strFolder = Path.GetFullPath(Path.Combine(TinClass.ToLocalPath(parentDirectory ?? ""), Name));
            if (!Directory.Exists(strFolder)) Directory.CreateDirectory(strFolder);
            return new TinWorkspaceName(strFolder);
        }
    }

    /// <summary>A folder of TIN files.</summary>
    internal class TinWorkspace : IWorkspace
    {
        private readonly string m_strFolder;

        internal TinWorkspace(string strFolder)
        {
            m_strFolder = strFolder;
        }

        /// <summary>TINs: one dataset per .tin file of the folder, by name. Other dataset types: none.</summary>
        public IEnumDataset get_Datasets(esriDatasetType DatasetType)
        {
            List<IDataset> lstDatasets = new List<IDataset>();
            if (DatasetType == esriDatasetType.esriDTTin && Directory.Exists(m_strFolder))
            {
                string[] arrFiles = Directory.GetFiles(m_strFolder, "*" + TinClass.CFileExtension);
                Array.Sort(arrFiles, StringComparer.OrdinalIgnoreCase);
                foreach (string strFile in arrFiles) lstDatasets.Add(new TinClass(strFile));
            }
            return new GdbEnumDataset(lstDatasets);
        }
    }

    /// <summary>The name of a TIN workspace: Open gives the workspace on the folder.</summary>
    internal class TinWorkspaceName : IWorkspaceName, IName
    {
        private readonly string m_strFolder;

        internal TinWorkspaceName(string strFolder)
        {
            m_strFolder = strFolder;
        }

        public object Open()
        {
            return new TinWorkspace(m_strFolder);
        }
    }
}
