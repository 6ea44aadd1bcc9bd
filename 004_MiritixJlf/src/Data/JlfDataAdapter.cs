/*
 * Adds no members, so all adapter behaviour comes from DbDataAdapter as inherited.
 */
using System.Data.Common;

namespace Miritix.Jlf.Data
{
    public class JlfDataAdapter : DbDataAdapter
    {

    }

}
