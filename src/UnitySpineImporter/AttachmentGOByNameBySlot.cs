using UnityEngine;
using System.Collections.Generic;

namespace UnitySpineImporter
{
	/// <summary>
	/// Two-level lookup from slot name to attachment name to GameObject.
	/// </summary>
	public class AttachmentGOByName : Dictionary<string, GameObject> {}
    public class AttachmentGOByNameBySlot : Dictionary<string, AttachmentGOByName> {
		public GameObject tryGetValue (string slotName, string attachmentName)
		{
			// Returns null instead of throwing when either name is missing.
			if (ContainsKey(slotName) && this[slotName].ContainsKey(attachmentName))
				return this[slotName][attachmentName];
			return null;
		}
		
		public void add (string slotName, string attachmentName, GameObject attachmentGO)
		{
			// Dictionary.Add throws if the slot already has that attachment name.
			if (ContainsKey(slotName))
				this[slotName].Add(attachmentName, attachmentGO);
			else
			{
				// The first attachment of a slot creates its inner dictionary.
				var dict = new AttachmentGOByName();
				dict.Add(attachmentName, attachmentGO);
				Add(slotName, dict);
			}
		}
	}
}
