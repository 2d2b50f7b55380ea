/// <summary>
/// Callback carrying horizontal and vertical mouse movement amounts.
/// </summary>
public delegate void MouseMoved(float xMovement, float yMovement);
