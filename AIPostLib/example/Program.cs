/*
 * The caller's part of AIPostLib: signs in, sends one queued file, fetches one result, then waits as
 * long as ReloadCenterCount says, printing one line a round until stopped with Ctrl+C.
 */
using System;
using System.Threading;
using AIPostLib;

namespace AIPostExample
{
    static class Program
    {
        static void Main()
        {
            var manage = new AIPostManage();
            while (true)
            {
                bool service = manage.Login();
                manage.UpLoad();
                manage.DownLoad();
                int wait = manage.ReloadCenterCount();
                Console.WriteLine("{0:HH:mm:ss} service {1}, next round in {2} ms", DateTime.Now, service ? "on" : "off", wait);
                Thread.Sleep(wait);
            }
        }
    }
}
