using System;

namespace DataAccess
{
    public partial class EnvironmentVariable
    {
        /// <summary>
        /// Holds a single integer per Type; meanings of Type values are not defined here.
        /// </summary>
        public int Id { get; set; }
        public byte Type { get; set; }
        public int Value { get; set; }
    }
}
