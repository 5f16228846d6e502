// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem): the system interfaces that other interfaces take or
// the program casts to. UID and IPropertySet are only passed (as null) to CreateFeatureClass and
// IWorkspaceFactory.Create; IName.Open is implemented by the name objects of the data stand-ins.
namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>A class identifier (only passed on, never read here).</summary>
    public interface UID
    {
    }

    /// <summary>Connection properties (only passed on, never read here).</summary>
    public interface IPropertySet
    {
    }

    /// <summary>A name object that opens the object it names.</summary>
    public interface IName
    {
        object Open();
    }
}
