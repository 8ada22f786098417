/*
 * Typed KCSTransaction list on CollectionBase. The indexer casts each stored item, Add returns its
 * position, and Remove drops the first reference-equal match.
 */
using System;
using System.Collections;

namespace TelreVex.Interface
{
	[Serializable]
	public class KCSTransactions : System.Collections.CollectionBase
	{
        public KCSTransactions()
        {

        }

		public KCSTransaction this[int index]
		{
			get
			{
                return (KCSTransaction)List[index];
			}
		}

		public int Add(KCSTransaction trx)
		{
			return List.Add(trx);
		}

		public void Remove(KCSTransaction trx)
		{
			List.Remove(trx);
		}
	}
}
