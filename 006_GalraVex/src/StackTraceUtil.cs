/*
 * Builds text from the current call stack: Stacks lists every frame, one per line, and
 * GetCallerStack describes a single frame chosen by its index.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace GalraVex
{
    public class StackTraceUtil
    {
        public static string Stacks()
        {
            StringBuilder sb = new StringBuilder(8192);
            StackTrace st = new StackTrace();
            foreach( StackFrame sf in st.GetFrames())
            {
                        sb.AppendLine(sf.ToString());
            }

            return sb.ToString();
        }

        public static string GetCallerStack(int depth)
        {
            StackTrace st = new StackTrace();

            StackFrame[] ar_sf = st.GetFrames();

            // Index 0 is GetCallerStack itself, 1 is its caller and 2 is the caller's caller. A
            // depth past the last frame returns a message instead of throwing, and a negative
            // depth throws when indexing.
            if (ar_sf.Length > depth)
            {
                StackFrame sf = ar_sf[depth];

                System.Reflection.MethodBase mb = sf.GetMethod();
                Type dt = mb.DeclaringType;

                string fileName = sf.GetFileName();

                string callerStack = null;

                // File and line appear only when the frame carries file information; otherwise
                // only the type and method are given.
                if( fileName != null )
                {
                    int lineNumber = sf.GetFileLineNumber();

                    callerStack = $@"{dt.Name}.{mb.Name}() ({fileName}:{lineNumber})";

                }
                else
                {
                    callerStack = $@"{dt.Name}.{mb.Name}()";
                }


                return callerStack;
            }


            return $"Unable to genrate CallStack for depth={depth}. Total Frames={ar_sf.Length}.";
        }

    }
}
