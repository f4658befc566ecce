/*
 * Slides a wrap part along its local z from the player's hand and, once it enters the forward
 * zone, drags the open bolt with it until the bolt reaches its lock point, where the sear is
 * engaged and the two separate. Awake caches each marker's z, BeginInteraction records where along
 * the wrap the hand grabbed, and Update runs UpdateWrap every frame. The coupling flag is shared
 * state: it is set while held in the forward zone and cleared at the lock point, and while it is
 * set and the wrap is released, the wrap follows BoltPoint instead of the hand.
 */
using UnityEngine;
using FistVR;

public class OpenBoltCarrierWrap : FVRInteractiveObject
{
    public enum WrapPos
    {
        Rear,
        Middle,
        Forward
    }
    public OpenBoltReceiver Weapon;

    public Transform CarrierPullPoint;

    public Transform Point_Wrap_Forward;
    public Transform Point_Wrap_ForwardGrabPoint;
    public Transform Point_Wrap_RearBumpPoint;
    public Transform Point_Wrap_Rear;

    public OpenBoltCarrierWrap.WrapPos CurPos;

    /// <summary>
    /// LastPos is only updated while held, so the zone-entry checks in UpdateWrap fire once per
    /// entry rather than every frame spent in a zone.
    /// </summary>
    public OpenBoltCarrierWrap.WrapPos LastPos;

    private float m_wrapZ_current;

    private float m_wrapZ_heldTarget;

    private float m_wrapZ_forward;

    private float m_wrapZ_forwardGrab;

    private float m_wrapZ_rearBump;

    private float m_wrapZ_rear;

    private float m_handZOffset;

    private bool m_hasGrabbedBoltCarrier;

    private bool m_isBoltRear;

    public override void Awake()
    {
        base.Awake();
        // The thresholds are cached once, so moving the marker transforms afterwards does not
        // change the zone boundaries.
        this.m_wrapZ_current = base.transform.localPosition.z;
        this.m_wrapZ_forward = this.Point_Wrap_Forward.localPosition.z;
        this.m_wrapZ_forwardGrab = this.Point_Wrap_ForwardGrabPoint.localPosition.z;
        this.m_wrapZ_rearBump = this.Point_Wrap_RearBumpPoint.localPosition.z;
        this.m_wrapZ_rear = this.Point_Wrap_Rear.localPosition.z;

    }

    public void Update()
    {
        UpdateWrap();
    }

    public override void BeginInteraction(FVRViveHand hand)
    {
        base.BeginInteraction(hand);
        // Stored in the wrap's own space so UpdateWrap can subtract it along forward and keep the
        // grabbed spot under the hand, rather than snapping the wrap's origin to it.
        this.m_handZOffset = base.transform.InverseTransformPoint(hand.Input.Pos).z;
    }

    /// <summary>
    /// True from the frame the wrap enters the forward zone until the bolt passes its lock point;
    /// while true, each held frame writes the bolt's z from WrapPoint.
    /// </summary>
    private bool m_isBoltCoupled = false;



    public Transform WrapPoint;
    public Transform WrapReference;
    public Transform BoltPoint;
    public Transform BoltReference;


    public void UpdateWrap()
    {
        // Check for keep wrap in last position     
        if (!this.IsHeld)
        {
            // The wrap takes BoltPoint's z before BoltPoint is moved to BoltReference, so it uses
            // the bolt placement from the previous frame.
            if (m_isBoltCoupled)
            {
                this.gameObject.transform.localPosition = new Vector3(
                    this.gameObject.transform.localPosition.x,
                    this.gameObject.transform.localPosition.y,
                    BoltPoint.transform.localPosition.z);
                BoltPoint.position = BoltReference.position;

            }
        }
        // Check for sliding wrap that's being held
        if (this.IsHeld)
        {
            // Projects the offset hand position onto the segment between the forward and rear
            // markers, so the target never leaves that track.
            Vector3 closestPoint = base.GetClosestValidPoint(Point_Wrap_Forward.position, Point_Wrap_Rear.position, this.m_hand.Input.Pos + -base.transform.forward * this.m_handZOffset);
            this.m_wrapZ_heldTarget = Weapon.transform.InverseTransformPoint(closestPoint).z;
            this.m_isBoltRear = (this.Weapon.Bolt.CurPos == OpenBoltReceiverBolt.BoltPos.Rear);
            if (this.m_isBoltRear)
            {
                // With the bolt at Rear, the target is kept at or above the rear marker's z.
                this.m_wrapZ_heldTarget = Mathf.Max(this.m_wrapZ_heldTarget, this.m_wrapZ_rear);
            }
            // The wrap moves at most 5 units per second; for example, with a 0.02 s frame the step
            // is 0.1, so going from 0.10 toward a target of 0.0 lands exactly on it.
            float nextWrapZ = Mathf.MoveTowards(this.m_wrapZ_current, this.m_wrapZ_heldTarget, Time.deltaTime * 5f);
            if (Mathf.Abs(nextWrapZ - this.m_wrapZ_current) > Mathf.Epsilon)
            {
                this.m_wrapZ_current = nextWrapZ;
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.m_wrapZ_current);
            }

            // For example, with rearBump at -0.05 and forwardGrab at 0.02, a z of -0.06 is Rear,
            // 0.03 is Forward and 0.0 is Middle.
            if (this.m_wrapZ_current < this.m_wrapZ_rearBump)
            {
                this.CurPos = OpenBoltCarrierWrap.WrapPos.Rear;
            }
            else if (this.m_wrapZ_current > this.m_wrapZ_forwardGrab)
            {
                this.CurPos = OpenBoltCarrierWrap.WrapPos.Forward;
            }
            else
            {
                this.CurPos = OpenBoltCarrierWrap.WrapPos.Middle;
            }

            if (this.CurPos == WrapPos.Forward && this.LastPos != WrapPos.Forward)
            {
                if (this.Weapon.Bolt.CurPos == OpenBoltReceiverBolt.BoltPos.Forward)
                {
                    this.m_hasGrabbedBoltCarrier = true;
                }
                this.Weapon.PlayAudioEvent(FirearmAudioEventType.BoltSlideBack, 1f);
            }
            else if (this.CurPos == WrapPos.Rear && this.LastPos != WrapPos.Rear)
            {
                // The transform and the cached z are both snapped, so the next MoveTowards starts
                // from the rear marker instead of the pre-snap value.
                this.transform.localPosition = this.Point_Wrap_Rear.localPosition;
                this.m_wrapZ_current = this.m_wrapZ_rear;
                this.m_hasGrabbedBoltCarrier = false;
                this.Weapon.PlayAudioEvent(FirearmAudioEventType.BoltSlideForward, 1f);
            }

            //If at front position make the wrap and bolt move together
            if (this.CurPos == WrapPos.Forward)
            {
                m_isBoltCoupled = true;

            }
            // Cause wrap and bolt to move together and stop at WrapPoint
            if (m_isBoltCoupled)
            {
                Weapon.Bolt.gameObject.transform.localPosition = new Vector3(
                    Weapon.Bolt.transform.localPosition.x,
                    Weapon.Bolt.transform.localPosition.y,
                    WrapPoint.localPosition.z);
                // The bolt's own cached z is written as well, so it agrees with the transform that
                // was just set.
                Weapon.Bolt.m_boltZ_current = WrapPoint.localPosition.z;
            }
            // Lock Bolt when it reaches point
            if (Weapon.Bolt.gameObject.transform.localPosition.z <= Weapon.Bolt.Point_Bolt_LockPoint.localPosition.z)
            {
                // Only a coupled bolt locks here, and the flag is cleared in the same step, so
                // EngageSeer runs once per pull.
                if (m_isBoltCoupled == true)
                {
                    Weapon.EngageSeer();
                    m_isBoltCoupled = false;
                    Weapon.Bolt.CurPos = OpenBoltReceiverBolt.BoltPos.Locked;
                }
            }
            // Limit wrap not pass rear wrap point
            if (m_isBoltCoupled == false)
                if (Weapon.Bolt.CurPos == OpenBoltReceiverBolt.BoltPos.Locked || Weapon.Bolt.CurPos == OpenBoltReceiverBolt.BoltPos.Rear || Weapon.Bolt.CurPos == OpenBoltReceiverBolt.BoltPos.LockedToRear)
                {
                    // Once decoupled with the bolt Locked, Rear or LockedToRear, the wrap is
                    // capped at the rear bump marker's z, and the cached z is matched so the next
                    // MoveTowards starts from the cap.
                    if (this.gameObject.transform.localPosition.z > this.Point_Wrap_RearBumpPoint.localPosition.z)
                    {
                        this.gameObject.transform.localPosition = new Vector3(
                            this.gameObject.transform.localPosition.x,
                            this.gameObject.transform.localPosition.y,
                            this.Point_Wrap_RearBumpPoint.localPosition.z);
                        this.m_wrapZ_current = this.m_wrapZ_rearBump;
                    }
                }

            this.LastPos = this.CurPos;
        }
        // This runs whether or not the wrap is held, so the coupling step above reads WrapPoint as
        // placed in the previous frame.
        WrapPoint.position = WrapReference.position;
    }
}
