/*
 * Declares an exception type whose three constructors pass their arguments unchanged to the base
 * Exception.
 */
using System;

namespace RhBend
{
    public class BendError_FigureCalc : Exception
    {
        
        public BendError_FigureCalc() {}
        public BendError_FigureCalc(string message) : base(message) { }
        /// <summary>
        /// Keeps the causing exception as InnerException so its details survive rethrowing.
        /// </summary>
        public BendError_FigureCalc(string message, Exception innerException) : base(message, innerException) { }

    }
}
