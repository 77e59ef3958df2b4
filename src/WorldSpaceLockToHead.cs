using UnityEngine;

/// <summary>
/// Parents this object to the head at a fixed distance while lockToHead is set. Running every frame
/// lets the field be toggled at runtime.
/// </summary>
public class WorldSpaceLockToHead : MonoBehaviour
{
    public bool resetToOriginalPosition = false;

    [Header("Locking Configuration")]
    public float lockViewDistance = 4f;
    public bool lockToHead = true;

    [Header("Transform References")]
    public Transform head;
    public Transform detachedParent;

    private Vector3 originalPosition = Vector3.zero;
    private Quaternion originalRotation = Quaternion.identity;

    private bool isLockedToHead;

    void Awake()
    {
        // Position is captured only if resetToOriginalPosition is set at Awake; otherwise
        // originalPosition stays at the world origin.
        if (resetToOriginalPosition)
            originalPosition = transform.position;

        originalRotation = transform.rotation;

        ConfigureLockToHead(lockToHead);
    }

    void Update()
    {
        ConfigureLockToHead(lockToHead);
    }

    // Function to configure lock to head status
    private void ConfigureLockToHead(bool lockedToHead)
    {
        if (lockedToHead)
            LockToHead();
        else
            UnlockFromHead();
    }


    // Function to lock to head if set to lock to head
    private void LockToHead()
    {
        transform.SetParent(head.transform);

        // Placement happens only on the transition into the locked state; afterwards parenting
        // alone carries the object with the head. Forward points away from the head, which is the
        // side a world-space canvas is read from.
        if (!isLockedToHead)
        {
            transform.position = CalculateLockedPosition();
            transform.rotation = Quaternion.LookRotation(transform.position - head.position, head.up);
        }

        isLockedToHead = true;
    }

    // Function to unlock from head if set to not lock
    private void UnlockFromHead()
    {
        // If there is a detached parent, set the parent to it
        if (detachedParent != null)
        {
            transform.SetParent(detachedParent.transform);
        }
        // Otherwise, unparent it
        else
        {
            transform.SetParent(null);
        }

        // If it was locked and is set to reset to original position, reset it
        if (isLockedToHead && resetToOriginalPosition)
            transform.position = originalPosition; // return to original position
            
        // Runs every frame while unlocked, so any other rotation applied to this object is
        // overridden.
        transform.rotation = originalRotation; // return to original rotation

        isLockedToHead = false; // mark as unlocked to head
    }

    // Function to calculate locked position in front of head
    private Vector3 CalculateLockedPosition()
    {
        // Example: head at (0, 1.6, 0) facing +Z with distance 4 gives (0, 1.6, 4).
        return head.position + head.forward * lockViewDistance;
    }
}
