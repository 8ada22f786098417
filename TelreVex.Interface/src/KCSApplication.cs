/*
 * Declares an empty serializable class with no fields or methods.
 */
using System;

namespace TelreVex.Interface
{
    [Serializable]
    public class KCSApplication
    {
    }
}
