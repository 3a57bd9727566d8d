/// <summary>
/// Listener shapes for MessageHelper: no argument, or one to three typed arguments. A listener is
/// called only by a Broadcast with the same argument types.
/// </summary>
public delegate void MessageHandler();
public delegate void MessageHandler<in T>(T arg1);
public delegate void MessageHandler<in T, in U>(T arg1, U arg2);
public delegate void MessageHandler<in T, in U, in V>(T arg1, U arg2, V arg3);
