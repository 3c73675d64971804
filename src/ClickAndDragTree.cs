/*
 * Subclasses TouchAndDrag without adding or overriding any member.
 */
using Privibex;
using UnityEngine;

public class ClickAndDragTree : TouchAndDrag
{

}
