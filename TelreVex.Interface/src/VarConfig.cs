/*
 * Immutable name/value pair. Both values are fixed by the constructor, stored exactly as passed,
 * nulls included, and exposed read-only.
 */
using System;

namespace TelreVex.Interface
{
    [Serializable]
    public class VarConfig
    {
        private string mNome;
        private string mValue;

        public VarConfig(string Nome, string Value)
        {
            this.mNome = Nome;
            this.mValue = Value;
        }

        public string Nome
        {
            get { return mNome; }
        }

        public string Value
        {
            get { return mValue; }
        }
    }
}
