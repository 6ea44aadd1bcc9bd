/*
 * Declares three types with only empty constructors: two internal classes with no members and a
 * public exception type that adds nothing to Exception.
 */
using System;
using GalraVex;

    namespace Miritix.Backup.Core
    {

        class DefaultFileJobOptions
        {
            public DefaultFileJobOptions()
            {
            }
        }

    }

    namespace Miritix.Backup.Core
    {

        class RwCdDvdLocation
        {
            public RwCdDvdLocation()
            {
            }
        }

    }

    namespace Miritix.Backup.Core
    {

        public class SqlGeneratorException : Exception
        {
            public SqlGeneratorException()
            {
        
            }
        }

    }
