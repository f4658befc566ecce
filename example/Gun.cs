using FistVR;
using UnityEngine;

/// <summary>
/// One gun built as its prefab would be: the fields are set while the GameObjects are inactive,
/// then they are activated so Awake runs. Positions are z along the receiver, which sits at 0.
/// </summary>
public class Gun
{
    public readonly OpenBoltReceiver Receiver;
    public readonly ObjectRotater Sight;
    public readonly DisableOnInteract MagazineIndicator;
    public readonly DisableOnInteract ApertureIndicator;
    public readonly OpenBoltCarrierWrap Wrap;
    public readonly FVRViveHand Hand = new FVRViveHand();

    public Gun()
    {
        GameObject gun = new GameObject();
        gun.SetActive(false);
        Receiver = gun.AddComponent<OpenBoltReceiver>();
        Receiver.Magazine = new GameObject().AddComponent<FVRFireArmMagazine>();
        Receiver.Bolt = Point(0.2f, null).gameObject.AddComponent<OpenBoltReceiverBolt>();
        Receiver.Bolt.Point_Bolt_LockPoint = Point(0.05f, null);
        Sight = gun.AddComponent<ObjectRotater>();
        Sight.m_isLargeAperture = true;
        Sight.disableOnFlip = new GameObject[] { new GameObject() };
        MagazineIndicator = gun.AddComponent<DisableOnInteract>();
        MagazineIndicator.gun = Receiver;
        MagazineIndicator.usemag = true;
        MagazineIndicator.targetobj = new GameObject();
        ApertureIndicator = gun.AddComponent<DisableOnInteract>();
        ApertureIndicator.flipper = Sight;
        ApertureIndicator.useflipper = true;
        ApertureIndicator.targetobj = new GameObject();

        GameObject wrap = Point(0.15f, null).gameObject;
        wrap.SetActive(false);
        Wrap = wrap.AddComponent<OpenBoltCarrierWrap>();
        Wrap.Weapon = Receiver;
        Wrap.Point_Wrap_Forward = Point(0.3f, null);
        Wrap.Point_Wrap_ForwardGrabPoint = Point(0.25f, null);
        Wrap.Point_Wrap_RearBumpPoint = Point(0.05f, null);
        Wrap.Point_Wrap_Rear = Point(0f, null);
        // The wrap at its forward point puts the bolt where it stands, 0.1 behind it.
        Wrap.WrapPoint = Point(0.05f, null);
        Wrap.WrapReference = Point(-0.1f, Wrap.transform);
        Wrap.BoltPoint = Point(0.15f, null);
        Wrap.BoltReference = Point(0.1f, Receiver.Bolt.transform);
        Hand.Input.Pos = Wrap.transform.position;
        gun.SetActive(true);
        wrap.SetActive(true);
    }

    /// <summary>
    /// Moves the hand to z, then plays frames of 1/90 s, calling the wrap's Update each frame.
    /// </summary>
    public void MoveHand(float z, int frames)
    {
        Hand.Input.Pos = new Vector3(0f, 0f, z);
        Time.deltaTime = 1f / 90f;
        for (int frame = 0; frame < frames; frame++)
        {
            Wrap.Update();
        }
    }

    private static Transform Point(float z, Transform parent)
    {
        Transform point = new GameObject().transform;
        point.parent = parent;
        point.localPosition = new Vector3(0f, 0f, z);
        return point;
    }
}
