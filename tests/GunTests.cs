/*
 * Tests the gun's indicators, sight flipper and carrier wrap, each on a fresh Gun so its layout
 * holds: bolt at 0.2, wrap at 0.15 between rear 0 and forward 0.3, and bolt lock point and rear
 * bump at 0.05. The indicators are stepped by calling FixedUpdate after each change, and the wrap
 * by MoveHand, which runs one Update per 1/90 s frame.
 */
using FistVR;
using UnityEngine;
using Xunit;

public class DisableOnInteractTests
{
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MagazineInHidesAndOutShowsTargetUnlessReversed(bool reverse)
    {
        Gun gun = new Gun();
        gun.MagazineIndicator.reverse = reverse;
        gun.MagazineIndicator.FixedUpdate();
        Assert.Equal(reverse, gun.MagazineIndicator.targetobj.activeSelf);
        gun.Receiver.Magazine = null;
        gun.MagazineIndicator.FixedUpdate();
        Assert.Equal(!reverse, gun.MagazineIndicator.targetobj.activeSelf);
    }

    [Fact]
    public void FlipperFollowsApertureAndWinsOverMagazine()
    {
        Gun gun = new Gun();
        DisableOnInteract indicator = gun.ApertureIndicator;
        indicator.gun = gun.Receiver;
        indicator.usemag = true;
        indicator.FixedUpdate();
        // With the magazine in, the first test expects an unreversed target hidden, so here the
        // large aperture decides.
        Assert.True(indicator.targetobj.activeSelf);
        gun.Receiver.Magazine = null;
        gun.Sight.m_isLargeAperture = false;
        indicator.FixedUpdate();
        Assert.False(indicator.targetobj.activeSelf);
    }
}

public class ObjectRotaterTests
{
    [Fact]
    public void EachFlipFlipsApertureAndItsParts()
    {
        Gun gun = new Gun();
        gun.Sight.SimpleInteraction(gun.Hand);
        Assert.False(gun.Sight.m_isLargeAperture);
        Assert.False(gun.Sight.disableOnFlip[0].activeSelf);
        gun.Sight.SimpleInteraction(gun.Hand);
        Assert.True(gun.Sight.m_isLargeAperture);
        Assert.True(gun.Sight.disableOnFlip[0].activeSelf);
    }
}

public class OpenBoltCarrierWrapTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every wrap test starts with a fresh gun and
    /// the wrap already grabbed.
    /// </summary>
    private readonly Gun m_gun = new Gun();

    public OpenBoltCarrierWrapTests()
    {
        m_gun.Wrap.BeginInteraction(m_gun.Hand);
    }

    private float WrapZ
    {
        get { return m_gun.Wrap.transform.localPosition.z; }
    }

    private float BoltZ
    {
        get { return m_gun.Receiver.Bolt.transform.localPosition.z; }
    }

    [Fact]
    public void FullPullCouplesDragsBoltToSearAndSnapsRear()
    {
        m_gun.MoveHand(0.3f, 8);
        Assert.Equal(new[] { FirearmAudioEventType.BoltSlideBack }, m_gun.Receiver.AudioPlayed);
        Assert.Equal(0.2f, BoltZ, 3);

        m_gun.MoveHand(0f, 2);
        // The bolt trails the wrap by 0.1 and by one frame: two frames back from 0.3 put the wrap
        // at 0.189, and the bolt at 0.189 + 0.056 - 0.1 = 0.144.
        Assert.Equal(WrapZ + 5f / 90f - 0.1f, BoltZ, 3);
        Assert.False(m_gun.Receiver.IsSeerEngaged);

        m_gun.MoveHand(0f, 2);
        // Two more frames take the bolt to the 0.05 lock point or behind it, where the sear is
        // expected to hold it.
        Assert.True(m_gun.Receiver.IsSeerEngaged);
        Assert.Equal(OpenBoltReceiverBolt.BoltPos.Locked, m_gun.Receiver.Bolt.CurPos);
        Assert.True(BoltZ <= 0.05f);

        m_gun.MoveHand(0f, 2);
        Assert.Equal(new[] { FirearmAudioEventType.BoltSlideBack, FirearmAudioEventType.BoltSlideForward }, m_gun.Receiver.AudioPlayed);
        Assert.Equal(OpenBoltCarrierWrap.WrapPos.Rear, m_gun.Wrap.CurPos);
        Assert.Equal(0f, WrapZ, 3);
    }

    [Fact]
    public void WrapMovesAtMostFiveUnitsPerSecond()
    {
        m_gun.MoveHand(0.3f, 1);
        // One frame at five units per second moves the wrap 5/90 ≈ 0.056, far short of the hand at
        // 0.3.
        Assert.Equal(0.15f + 5f / 90f, WrapZ, 4);
    }

    [Fact]
    public void LockedBoltKeepsUncoupledWrapAtRearBump()
    {
        m_gun.Receiver.Bolt.CurPos = OpenBoltReceiverBolt.BoltPos.Locked;
        m_gun.MoveHand(0.15f, 1);
        Assert.Equal(0.05f, WrapZ, 4);
        m_gun.MoveHand(0.3f, 8);
        Assert.Equal(OpenBoltCarrierWrap.WrapPos.Middle, m_gun.Wrap.CurPos);
        Assert.Empty(m_gun.Receiver.AudioPlayed);
    }

    [Fact]
    public void ReleasedWhileCoupledWrapFollowsBolt()
    {
        m_gun.MoveHand(0.3f, 8);
        m_gun.Wrap.EndInteraction(m_gun.Hand);
        m_gun.Receiver.Bolt.transform.localPosition = new Vector3(0f, 0f, 0.1f);
        m_gun.MoveHand(0f, 2);
        // The bolt at 0.1 plus the 0.1 it sits behind the wrap gives 0.2.
        Assert.Equal(0.2f, WrapZ, 4);
    }
}
