/*
 * Serializable data holders for Spine import. They cover a skin slot's attachment object with a
 * name lookup of its sprites, a named and typed attachment, and dictionaries keyed by slot name
 * and by skin name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace UnitySpineImporter {

	[Serializable]
	public class SkinSlotGO  {
		public GameObject attachmentGO;
		public SpriteRenderer[] innerSprites;

		private Dictionary <string, SpriteRenderer> _spriteByName;
		public Dictionary <string, SpriteRenderer> spriteByName {
			get  {
				// The lookup is built on first access from innerSprites and then cached, so later
				// changes to the array are not reflected. Add throws if two sprites share a name.
				if (_spriteByName == null)
				{
					_spriteByName = new Dictionary <string, SpriteRenderer> ();

					for (int i = 0; i < innerSprites.Length; i++)
					{
						_spriteByName.Add (innerSprites [i].name, innerSprites [i]);
					}
				}

				return _spriteByName;
			}
		}
	}

	[Serializable]
	public class Attachment {
		public string name;
		public AttachmentType type;
		public GameObject gameObject;

		public Attachment(string name, AttachmentType type, GameObject gameObject)
		{
			this.name = name;
			this.type = type;
			this.gameObject = gameObject;
		}
		
	}

	/// <summary>
	/// Maps each slot name to its SkinSlotGO. SlotGOByNameBySkinName then holds one of these maps
	/// for each skin name.
	/// </summary>
	public class SlotGOByName  : Dictionary <string, SkinSlotGO> {
	}

	public class SlotGOByNameBySkinName : Dictionary <string, SlotGOByName> {
	}
}
