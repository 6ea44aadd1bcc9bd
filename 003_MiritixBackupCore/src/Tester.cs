/*
 * Gives SerializeToTableUtil an attributed class with a string field, a string array field, an int
 * array property over a private field and a second int array field; Tester.TestAtt, Tester.Strs
 * and Tester.Ints match the loader's fixed values.
 */
using System;



namespace Miritix.Backup.Core
{
    /// <summary>
    /// Summary description for Tester.
    /// </summary>
    [SerializeToTable]
    public class Tester
    {
        [SerializeToTable]
        public string TestAtt;
        [SerializeToTable]
        public string[] Strs;
        private Int32[] _ints;

        [SerializeToTable]
        public Int32[] Ints
        {
            set { _ints = value; }
            get { return _ints; }
        }

        /// <summary>
        /// No fixed value exists for this key, so Load sets it to null.
        /// </summary>
        [SerializeToTable]
        public Int32[] Ints2;
        


        static void Main(string[] args)
        {
           
           
            
            

        }
    }
}
