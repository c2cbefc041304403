/// <summary>
/// Sits on the left controller. It rumbles as the right one does, on its own controller.
/// </summary>
public class ControllerFireRumbleL : ControllerFireRumbleR
{
}
