// Stand-in for the game's classes that the gun's parts use; the host plays the hand and the
// engine's messages.
using System.Collections.Generic;
using UnityEngine;

namespace FistVR
{
    public enum FirearmAudioEventType
    {
        BoltSlideBack,
        BoltSlideForward
    }

    public struct HandInput
    {
        public Vector3 Pos;
    }

    public class FVRViveHand
    {
        public HandInput Input;
    }

    public class FVRInteractiveObject : MonoBehaviour
    {
        public bool IsHeld;
        public FVRViveHand m_hand;

        public virtual void Awake()
        {
        }

        public virtual void BeginInteraction(FVRViveHand hand)
        {
            IsHeld = true;
            m_hand = hand;
        }

        public virtual void EndInteraction(FVRViveHand hand)
        {
            IsHeld = false;
            m_hand = null;
        }

        public virtual void SimpleInteraction(FVRViveHand hand)
        {
        }

        public Vector3 GetClosestValidPoint(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            Vector3 ap = p - a;
            float t = (ap.x * ab.x + ap.y * ab.y + ap.z * ab.z) / (ab.x * ab.x + ab.y * ab.y + ab.z * ab.z);
            return a + ab * System.Math.Clamp(t, 0f, 1f);
        }
    }

    public class AR15HandleSightFlipper : FVRInteractiveObject
    {
        public bool m_isLargeAperture;

        public override void SimpleInteraction(FVRViveHand hand)
        {
            base.SimpleInteraction(hand);
            m_isLargeAperture = !m_isLargeAperture;
        }
    }

    public class FVRFireArmMagazine : MonoBehaviour
    {
    }

    public class FVRFireArm : MonoBehaviour
    {
        public FVRFireArmMagazine Magazine;
        public readonly List<FirearmAudioEventType> AudioPlayed = new List<FirearmAudioEventType>();

        /// <summary>
        /// Records the event and ignores pitchMod, where the game plays a sound; the tests read
        /// AudioPlayed.
        /// </summary>
        public void PlayAudioEvent(FirearmAudioEventType eventType, float pitchMod)
        {
            AudioPlayed.Add(eventType);
        }
    }

    public class OpenBoltReceiverBolt : MonoBehaviour
    {
        public enum BoltPos
        {
            Forward,
            Locked,
            LockedToRear,
            Rear
        }

        public BoltPos CurPos;
        public float m_boltZ_current;
        public Transform Point_Bolt_LockPoint;
    }

    public class OpenBoltReceiver : FVRFireArm
    {
        public OpenBoltReceiverBolt Bolt;
        public bool IsSeerEngaged;

        public void EngageSeer()
        {
            IsSeerEngaged = true;
        }
    }
}
