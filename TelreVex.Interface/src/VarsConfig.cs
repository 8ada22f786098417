/*
 * Keeps VarConfig items in insertion order and finds them by name. The string indexer trims and
 * lowercases both names, so " Path " matches "path"; it returns the first match, or null when none
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq.Expressions;
using System.Web.UI.WebControls;

namespace TelreVex.Interface
{
    [Serializable]
    public class VarsConfig : CollectionBase
    {
        public VarsConfig() : base() {}
        public int Add(VarConfig c) { return base.List.Add(c); }
        public void Remove(VarConfig c) { base.List.Remove(c); }
        public VarConfig this[string Nome]
        {
            get
            {
                VarConfig found = null;
                foreach (VarConfig c in base.List)
                {
                    if (c.Nome.Trim().ToLower() == Nome.Trim().ToLower())
                    {
                        found = c;
                        break;
                    }
                }

                return found;
            }
        }
    }
}
