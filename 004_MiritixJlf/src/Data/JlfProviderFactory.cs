/*
 * Adds no members, so every factory call gets DbProviderFactory's inherited behaviour.
 */
using System.Data.Common;

namespace Miritix.Jlf.Data
{
    public class JlfProviderFactory : DbProviderFactory
    {


    }

}
