// Stand-in for the Spine importer's AttachmentType, the kinds of attachment a Spine skin holds.
namespace UnitySpineImporter
{
	public enum AttachmentType { region, regionsequence, boundingbox }
}
