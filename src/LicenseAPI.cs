using System;

namespace VeldaTix
{
/// <summary>
/// 登录结果
/// </summary>
public struct LoginResult
{
    /// <summary>
    /// A default LoginResult has Status 0, so it reads as success.
    /// </summary>
    public int Status; // 0:成功，可读取返回结果  非0：失败，可读取失败信息
    public String Message;  //失败的情况下返回失败原因
    public String AppName; //登录成功返回的注册应用名称
}
/// <summary>
/// The struct is copied, so listener changes never reach the sender.
/// </summary>
public delegate void LoginResultEventHandler(LoginResult loginResult);
}
