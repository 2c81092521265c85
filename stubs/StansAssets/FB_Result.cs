// Stand-in for Stan's Assets' FB_Result and FB_LoginResult: whether a Facebook request succeeded.
public class FB_Result
{
    public bool IsSucceeded;

    public FB_Result(bool succeeded)
    {
        IsSucceeded = succeeded;
    }
}

public class FB_LoginResult : FB_Result
{
    public FB_LoginResult(bool succeeded) : base(succeeded)
    {
    }
}
