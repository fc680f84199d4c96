/*
 * Row holding an integer Value tagged by a byte Type.
 */
using System;

namespace DataAccess
{
    public partial class EnvironmentVariable
    {
        public int Id { get; set; }
        public byte Type { get; set; }
        public int Value { get; set; }
    }
}
