/// <summary>
/// The listener signatures of Messenger and Messenger&lt;T, U&gt;.
/// </summary>
public delegate void Callback();
public delegate void Callback<T, U>(T arg1, U arg2);
