/// <summary>
/// Receives the typed reply of a server call.
/// </summary>
public delegate void APICallback(APIResponse response);
