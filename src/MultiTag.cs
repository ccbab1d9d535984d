/*
 * Holds a list of tag strings; hasTag reports an exact string match, false when Tags is null.
 */
using UnityEngine;

public class MultiTag : MonoBehaviour {
	public string[] Tags;

	public bool hasTag(string tag) {
		if(Tags == null) {
			return false;
		}
		for(int i = Tags.Length-1; i>=0; i--) {
			if(Tags[i] == tag) {
				return true;
			}
		}
		return false;
	}
}
