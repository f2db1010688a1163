/*
 * Wraps the same FlexDll.dll calls for one feature name given at construction. The constructor
 * calls Initialize and shows any exception in a message box instead of throwing. Login checks the
 * feature out, and LogOut checks it in and then calls CleanUp, so the expected order is construct,
 * Login, LogOut.
 */
using System;
using System.Runtime.InteropServices;    //使用非托管api
using System.Text;
using System.Windows.Forms;

namespace VeldaTix
{
    public class LicHelp
    {
        /// <summary>
        /// Used as the feature name for both CheckOut and CheckIn.
        /// </summary>
        private string AppName = null;   //获取已经登录的客户端标识

        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int Initialize();

        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CheckOut(string FeatureName, StringBuilder OutMsg);

        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CheckIn(string FeatureName);

        [DllImport("FlexDll.dll", CharSet = CharSet.Ansi)]
        public static extern int CleanUp();

        public static void ThreadProc()
        {
        }

        /// <summary>
        /// Being private, it only runs through LicHelp(string), and it calls Initialize before
        /// AppName is assigned.
        /// </summary>
        private LicHelp()
        {
            //初始化
            try
            {
                Initialize();
            }
            catch (Exception e)
            {
                // Because the exception is caught, construction succeeds even when the DLL cannot
                // be loaded.
                MessageBox.Show(e.Message);
            }
        }

        public LicHelp(string appName) :this()
        {
            this.AppName = appName;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <returns>正常为0, 其他的异常类型 </returns>
        public int Login()
        {
            int licStatus;
            StringBuilder OutMsg = new StringBuilder(200);
            // The message the DLL writes into OutMsg is never read.
            licStatus = CheckOut(this.AppName, OutMsg);

            if (licStatus != 0)
            {
                MessageBox.Show(this.AppName + "登录失败！");
                // Application.Exit only asks the message loops to close and then returns, so
                // callers still get the nonzero code.
                Application.Exit();
                return licStatus;
            }

            return licStatus;
        }

        /// <summary>
        /// 退出
        /// </summary>
        public int LogOut()
        {
            int Status;
            Status = CheckIn(this.AppName);
            // CleanUp runs whatever CheckIn returned.
            CleanUp();
            return Status;
        }
    }
}
