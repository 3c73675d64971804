/*
 * Touching turns Player's press, move and release calls into world-space gestures, each followed
 * by one frame, and At checks a position to three decimals. DragTest uses these against the drag
 * scripts. Drag leaves the pointer down, so a test can keep calling MoveTo and must end with Lift.
 * The expected positions follow from the finger's motion, limits, masks and fixed heights traced
 * in each test.
 */
using System;
using System.Linq;
using Privibex;
using UnityEngine;
using Xunit;

public abstract class Touching : Book
{
	/// <summary>Presses at the first point, then moves through the others, a frame each; the pointer stays down.</summary>
	protected static void Drag(params Vector3[] path)
	{
		// path needs at least one point; the first is where the press happens.
		Vector2 p = ScreenPoint(path[0]);
		Player.Press(p.x, p.y);
		Player.Frame(Frame);
		foreach (Vector3 w in path.Skip(1)) MoveTo(w);
	}

	protected static void MoveTo(Vector3 world)
	{
		Vector2 p = ScreenPoint(world);
		Player.Move(p.x, p.y);
		Player.Frame(Frame);
	}

	protected static void Lift()
	{
		Player.Release();
		Player.Frame(Frame);
	}

	protected static void At(float x, float y, GameObject g)
	{
		// Both coordinates are compared to three decimal places; z is not checked.
		Assert.Equal(x, g.transform.position.x, 3);
		Assert.Equal(y, g.transform.position.y, 3);
	}
}

public class DragTest : Touching
{
	static T Item<T>(string name, float x) where T : Component
	{
		GameObject g = Box(name, x, 0);
		// Items are scaled to 0.4 and given a Renderer, whose material queue the ordering test
		// reads.
		g.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
		g.AddComponent<Renderer>();
		return g.AddComponent<T>();
	}

	[Fact]
	public void DraggingMovesTheItemAndHoldsItsBodyTillReleaseThenItFalls()
	{
		MainCamera().transform.position = new Vector3(0, 0, -10);
		Box("floor", 0, -1, 0);
		GameObject item = Box("item", 0, 0, 0);
		item.AddComponent<Rigidbody>();
		item.AddComponent<TouchAndDrag>();
		Run(0.5f);
		Drag(new Vector3(0, 0, 0), new Vector3(0.3f, 0.6f, 0));
		// While the finger holds it, a second of running leaves the item where it was dragged.
		// After release it falls toward the floor box at -1 and ends between 0 and 0.3.
		Run(1);
		At(0.3f, 0.6f, item);
		Lift();
		Run(1);
		Assert.InRange(item.transform.position.y, 0, 0.3f);
	}

	[Fact]
	public void AReversedDragMovesAgainstTheFingerAndStopsAtTheBox()
	{
		MainCamera();
		var cloud = Item<ClickAndDragCloud>("cloud", 0);
		cloud.ReverseDirections = true;
		Player.Frame(Frame);
		Drag(new Vector3(0, 0, 10), new Vector3(-0.4f, 0, 10));
		// Reversed: moving the finger 0.4 left moves the cloud 0.4 right.
		At(0.4f, 0, cloud.gameObject);
		MoveTo(new Vector3(-3.4f, -3, 10));
		// Far moves are clamped to ±1 on each axis. The finger at (-3.4, -3) would give (3.4, 3),
		// but the cloud stops at (1, 1).
		At(1, 1, cloud.gameObject);
		MoveTo(new Vector3(3, 3, 10));
		At(-1, -1, cloud.gameObject);
		Lift();
	}

	[Fact]
	public void WithAMaskTheItemMovesOnlyWhileTheFingerIsOverTheSurface()
	{
		MainCamera();
		GameObject table = Box("table", 0, 0, 12);
		table.transform.localScale = new Vector3(2, 2, 1);
		GameObject wall = Box("wall", 0, 0, 20);
		wall.transform.localScale = new Vector3(9, 9, 1);
		// Table and wall share layer 8, the only layer in lMask, and the table is also named as
		// the MaskSurface.
		table.layer = wall.layer = 8;
		var cup = Item<TouchAndDrag>("cup", 0);
		cup.HasMaskSurface = true;
		cup.MaskSurface = table;
		cup.lMask = 1 << 8;
		Player.Frame(Frame);
		Drag(new Vector3(0, 0, 10), new Vector3(0.5f, 0, 10));
		At(0.5f, 0, cup.gameObject);
		MoveTo(new Vector3(0.95f, 0, 10));
		// A move to 0.95 leaves the cup at 0.5, so that point counts as off the surface. Coming
		// back to 0.6 moves the cup again.
		At(0.5f, 0, cup.gameObject);
		MoveTo(new Vector3(0.6f, 0, 10));
		At(0.6f, 0, cup.gameObject);
		Lift();
	}

	[Fact]
	public void TheDraggedItemComesToTheFrontAndTheOthersKeepTheirOrder()
	{
		MainCamera();
		var items = new TouchAndDrag[] { Item<ClickAndDragTree>("a", -0.6f), Item<ClickAndDragTree>("b", 0), Item<ClickAndDragTree>("c", 0.6f) };
		foreach (TouchAndDrag i in items) i.MoveToFrontWhileAnimating = true;
		new GameObject("handler").AddComponent<DragableItemsHandler>().ObjectsToHandle = items;
		Func<int[]> queues = () => items.Select(i => i.GetComponent<Renderer>().material.renderQueue).ToArray();
		Player.Frame(Frame);
		Assert.Equal(new[] { 3000, 3001, 3002 }, queues());
		Drag(new Vector3(-0.6f, 0, 10), new Vector3(-0.5f, 0, 10));
		Lift();
		// The dragged item gets the top queue, 3004, and the others keep their order: a 3000 to
		// 3004, b 3001 to 3000, c 3002 to 3001. Dragging b next gives b 3004 and moves a and c
		// down by one.
		Assert.Equal(new[] { 3004, 3000, 3001 }, queues());
		Drag(new Vector3(0, 0, 10), new Vector3(0.1f, 0, 10));
		Lift();
		Assert.Equal(new[] { 3003, 3004, 3000 }, queues());
	}

	[Fact]
	public void DraggingAHandleMovesItsTargetAtAFixedHeight()
	{
		MainCamera().transform.position = new Vector3(0, 0, -10);
		var lamp = new GameObject("lamp");
		lamp.transform.position = new Vector3(0.5f, 0.2f, 0);
		var handle = Box("handle", 0, 0, 0).AddComponent<L23_TouchAndDrag>();
		handle.CustomTransform = lamp.transform;
		handle.UseYCoordForHeight = true;
		Player.Frame(Frame);
		Drag(new Vector3(0, 0, 0), new Vector3(0.3f, 0.5f, 0));
		Lift();
		// The handle's move of (0.3, 0.5) moves the lamp by 0.3 in x only; its height stays 0.2,
		// and the handle goes back to the origin.
		At(0.8f, 0.2f, lamp);
		At(0, 0, handle.gameObject);
	}

	[Fact]
	public void AFoamCopyFollowsTheFingerAndVanishesOnRelease()
	{
		MainCamera().orthographic = true;
		var bubble = new GameObject("bubble");
		Player.Register("bubble", bubble);
		Box("foam", 1, 1).AddComponent<L9_ClickOnFoamPref>().prefab = bubble;
		Player.Frame(Frame);
		Drag(new Vector3(1, 1, 10));
		GameObject copy = GameObject.Find("bubble(Clone)");
		At(1, 1, copy);
		MoveTo(new Vector3(2, 0, 10));
		At(2, 0, copy);
		Lift();
		// The Unity == against null is true once the copy has been destroyed at release.
		Assert.True(copy == null);
	}

	[Fact]
	public void DraggingMomRightSpeedsHerUpAndSheSlowsDownAgain()
	{
		MainCamera();
		GameObject mom = Box("mom", 0, 0);
		Animation walk = Animated(mom, "walk");
		mom.AddComponent<L11_DragMom>().animations = new[] { walk };
		Run(4);
		Assert.True(walk.isPlaying);
		// Left alone for four seconds, mom walks at speed 0.2.
		Assert.Equal(0.2f, walk["walk"].speed, 3);
		Vector2 p = ScreenPoint(mom.transform.position);
		Player.Press(p.x, p.y);
		Player.Frame(Frame);
		Player.Move(p.x + 500, p.y);
		Player.Frame(Frame);
		// A 500-pixel move to the right raises the speed to 0.4; a second after release it is back
		// at 0.2.
		Assert.Equal(0.4f, walk["walk"].speed, 3);
		Lift();
		Run(1);
		Assert.Equal(0.2f, walk["walk"].speed, 3);
	}

	[Fact]
	public void DraggingTheTableTurnsItOnlyWhenTheTouchStartsOnIt()
	{
		MainCamera();
		GameObject table = Box("table", 0, 0);
		AudioSource creak = Sound(new GameObject("creak"), "creak", 10);
		table.AddComponent<ClickAndDrag>().Audio = creak.gameObject;
		Box("chair", 2, 2);
		Player.Frame(Frame);
		Drag(new Vector3(2, 2, 10), new Vector3(1, 1, 10));
		Run(0.5f);
		Lift();
		// A drag that starts on the chair leaves the table unturned.
		Assert.Equal(0, table.transform.rotation.z);
		Drag(new Vector3(0, 0, 10), new Vector3(-1, -1, 10));
		Run(0.5f);
		Assert.True(creak.isPlaying);
		// While a drag that began on the table is held, it turns the table, plays the creak and
		// locks ClickEventMobile. Releasing stops the sound and clears the lock.
		Assert.True(ClickEventMobile.isLocked);
		Assert.True(Math.Abs(table.transform.rotation.z) > 0.01f);
		Lift();
		Assert.False(creak.isPlaying);
		Assert.False(ClickEventMobile.isLocked);
	}
}
