using UnityEngine;

/// <summary>
/// Swaps this object for a ragdoll prefab on death, carrying over the pose and velocity.
/// </summary>
public class RagdollInstantiator : MonoBehaviour {
public GameObject deadReplacement;
public string cameraTargetPath;
/// <summary>
/// Does nothing without a prefab assigned; the living object is only disabled once a ragdoll has
/// been spawned.
/// </summary>
private void Die () {
 GameObject newestDeadReplacement;
 
 if(deadReplacement) { // check that deadReplacement isn't empty
  // Instantiate ragdoll over our object
  newestDeadReplacement = (GameObject)Instantiate(deadReplacement, transform.position, transform.rotation);

  // Copy velocity to ragdoll
  Vector3 velocity = Vector3.zero;
  // Without a rigidbody a CharacterController is assumed to be on the object.
  if (rigidbody) {
   // match parent's "real" velocity from rigidbody
   velocity = rigidbody.velocity;
  } else {
   // match parent's velocity from character controller
   CharacterController ch = GetComponent<CharacterController>();
   velocity = ch.velocity;
  }
  
  // Copy transforms to ragdoll
  CopyTransformsRecurse (transform, newestDeadReplacement.transform, velocity);
  
  gameObject.SetActiveRecursively (false);
 }
}

/// <summary>
/// Walks the ragdoll's hierarchy and matches bones by child name; a ragdoll bone with no same-named
/// source keeps its prefab pose, and its children are skipped.
/// </summary>
private void CopyTransformsRecurse (Transform src, Transform dst, Vector3 velocity) {
 // Copy transforms
 if (dst.rigidbody != null) {
  dst.rigidbody.velocity = velocity;
  dst.rigidbody.useGravity = true;
 }
 
 dst.position = src.position;
 dst.rotation = src.rotation;
 
 foreach (Transform child in dst) {
  // Match the transform with the same name
  Transform curSrc = src.Find(child.name);
  if(curSrc)
   CopyTransformsRecurse (curSrc, child, velocity);
 }
}
}
