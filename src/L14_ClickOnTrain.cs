/*
 * Subclasses ClickAnimateSwitch without adding or overriding any member.
 */
using Privibex;

public class L14_ClickOnTrain : ClickAnimateSwitch
{
}
