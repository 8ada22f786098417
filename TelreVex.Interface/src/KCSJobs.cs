/*
 * Typed KCSJob list on CollectionBase. The indexer casts each stored item, Add returns its
 * position, and Remove drops the first reference-equal job.
 */
using System;
using System.Collections;

namespace TelreVex.Interface
{
	[Serializable]
	public class KCSJobs : System.Collections.CollectionBase
	{
		public KCSJobs()
		{
		}

		public KCSJob this[int index]
		{
			get
			{
				return (KCSJob)List[index];
			}
		}

		public int Add(KCSJob job)
		{
			return List.Add(job);
		}

        public void Remove(KCSJob job)
        {
            List.Remove(job);
		}
	}
}
