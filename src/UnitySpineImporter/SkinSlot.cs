/*
 * Serializable skin slot holding an attachment array, plus a name-to-attachment dictionary built
 * on first lookup and used by the indexer and containsAttachment.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace UnitySpineImporter
{
	[Serializable]
	public class SkinSlot
	{
		public string name;
		public GameObject gameObject;
	    public SkinSlotAttachment[] attachments;
	    /// <summary>
	    /// Stays null until the first lookup; call resetCache after changing attachments.
	    /// </summary>
	    private Dictionary<string, SkinSlotAttachment> _attachments = null;

		public SkinSlotAttachment this[string attachmentName]
		{		    
			get{
                if (_attachments == null)
                    resetCache();
                // An unknown name throws KeyNotFoundException.
                return _attachments[attachmentName];
			}
		}

	    
	    public void resetCache()
	    {
	        _attachments = new Dictionary<string, SkinSlotAttachment>();
	        foreach (var attachment in attachments)
	        {
	            // Two attachments with the same name make Add throw.
	            _attachments.Add(attachment.name, attachment);
	        }
        }

	    public bool containsAttachment(string attachmentName)
	    {
	        if(_attachments == null)
	            resetCache();
	        
	        return _attachments.ContainsKey(attachmentName);
	    }
	}

	/// <summary>
	/// Plain data for one attachment: its name, object, sprite renderer and path string.
	/// </summary>
	[Serializable]
	public class SkinSlotAttachment
	{
		public string name;
		public GameObject gameObject;
		public SpriteRenderer sprite;
        public string ObPath;
	}
}
