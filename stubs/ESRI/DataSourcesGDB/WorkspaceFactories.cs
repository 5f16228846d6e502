// Stand-in for ArcGIS Engine (ESRI.ArcGIS.DataSourcesGDB): SdeWorkspaceFactoryClass opens the geodatabase workspace on
// the program's SQLite database file (the file the SQL Server stand-in opens), InMemoryWorkspaceFactoryClass makes
// workspaces on in-memory SQLite databases.
using System;
using System.IO;
using ESRI.ArcGIS.Geodatabase;
using Mono.Data.Sqlite;

namespace ESRI.ArcGIS.DataSourcesGDB
{
    /// <summary>
    /// Opens the workspace on a SQLite database file. OpenFromFile takes the file path (or the connection string
    /// "Data Source=path") and returns the same workspace for the same file.
    /// </summary>
    public class SdeWorkspaceFactoryClass : IWorkspaceFactory
    {
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            return GdbWorkspace.OpenFile(fileName);
        }

        /// <summary>
        /// Creates an empty database file Name in parentDirectory (kept when it exists) and returns its name
        /// object, which opens it.
        /// </summary>
        public IWorkspaceName Create(string parentDirectory, string Name, ESRI.ArcGIS.esriSystem.IPropertySet ConnectionProperties, int hWnd)
        {
            string strPath = Path.GetFullPath(Path.Combine(parentDirectory ?? "", Name));
            if (!File.Exists(strPath)) SqliteConnection.CreateFile(strPath);
            return new GdbWorkspaceName(strPath);
        }
    }

    /// <summary>
    /// Makes a workspace on a new in-memory SQLite database; it lives as long as the workspace object.
    /// </summary>
    public class InMemoryWorkspaceFactoryClass : IWorkspaceFactory
    {
        /// <summary>A new in-memory workspace; Open on the returned name gives it.</summary>
        public IWorkspaceName Create(string parentDirectory, string Name, ESRI.ArcGIS.esriSystem.IPropertySet ConnectionProperties, int hWnd)
        {
            return new GdbWorkspaceName(GdbWorkspace.CreateInMemory(Name));
        }

        /// <summary>An in-memory workspace has no file; as in ArcGIS, it is made with Create.</summary>
        public IWorkspace OpenFromFile(string fileName, int hWnd)
        {
            throw new NotSupportedException("An in-memory workspace is made with Create, not opened from a file.");
        }
    }
}
