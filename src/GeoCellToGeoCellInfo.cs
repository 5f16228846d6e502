/*
 * Declares an empty class with only a parameterless constructor and no state.
 */
namespace IXVOTEC.MSRP.GGMS.GAPClient
{
    public class GeoCellToGeoCellInfo
    {
        public GeoCellToGeoCellInfo()
        {
        }
    }
}
