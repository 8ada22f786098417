/*
 * Property collection with lookup by position or by name. Name lookup scans the list in order and
 * returns the first match.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TelreVex.Interface.Property
{
	public class Properties : System.Collections.CollectionBase
	{
		public Properties()
		{
		}

		public Property this[int index]
		{
			get
			{
				return (Property)List[index];
			}
		}

		/// <summary>
		/// Compares lower-cased Nome values, so the match ignores case, and it returns null when no
		/// name matches. A null PropertyName throws.
		/// </summary>
		public Property this[string PropertyName]
		{
			get
			{
				Property prop = null;

				foreach(Property  prp in List)
				{
					if(prp.Nome.ToLower() == PropertyName.ToLower())
					{
						prop = prp;
						break;
					}
				}

				return prop;
			}
		}

		public int Add(Property prop)
		{
			return List.Add(prop);
		}
	}
}
