/*
 * Derives a DbException whose only constructor passes no message or inner exception to the base.
 */
using System.Data.Common;

namespace Miritix.Jlf.Data
{
    public class JlfException : DbException
    {
        public JlfException()
            : base()
        { }
    }
     
}
