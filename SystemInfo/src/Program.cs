using System;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Security.Principal;

namespace SystemInfo
{
    class Program
    {
        static void Main(string[] args)
        {
            string successMessage ="";
            string DirLocation="";
            DriveInfo[] allDrives = DriveInfo.GetDrives();

            MailMessage objMailMsg = new MailMessage();
            SmtpClient objSMTP = new SmtpClient();

            try
            {    
                // get drive status
                successMessage = successMessage +  "Following are the drive(s) status on <B>" + WindowsIdentity.GetCurrent().Name +  "</B><BR>";
                successMessage = successMessage +  "<B>On Date/Time :</B> " + DateTime.Now + "<BR>";
                foreach (DriveInfo d in allDrives)
                {
                    if(d.IsReady == true)
                    {
                        successMessage =  successMessage  + "<BR>-------------------------------------------------<BR>";
                        successMessage =  successMessage + "  <B>Volume :</B> " + d.Name + " [" + d.VolumeLabel + "]" + "<BR>";
                        successMessage =  successMessage + "  <B>Drive Type :</B> " +  d.DriveType + "<BR>";
                        successMessage =  successMessage + "  <B>File system : </B> " +  d.DriveFormat + "<BR>";
                        if (Convert.ToDouble(d.TotalFreeSpace) /1024/1024/1024 > 1)
                            successMessage =  successMessage + "  <B>Total available free space: </B>" +  Math.Round(Convert.ToDouble(d.TotalFreeSpace) /1024/1024/1024,2) + " GB" + "<BR>";
                        else if (Convert.ToDouble(d.TotalFreeSpace) /1024/1024 > 1)
                            successMessage =  successMessage + "  <B>Total available free space: </B>" + Math.Round(Convert.ToDouble(d.TotalFreeSpace) /1024/1024,2) + " MB" + "<BR>";
                        else if (Convert.ToDouble(d.TotalFreeSpace) /1024 > 1)
                            successMessage =  successMessage + "  <B>Total available free space: </B>" + Math.Round(Convert.ToDouble(d.TotalFreeSpace) /1024,2) + " KB" + "<BR>";
                        else
                             successMessage =  successMessage + "  <B>Total available free space: </B>" +   d.TotalFreeSpace + " Bytes" + "<BR>";

                        if (Convert.ToDouble(d.TotalSize) /1024/1024/1024> 1)
                            successMessage =  successMessage + "  <B>Total size of drive: </B>" + Math.Round(Convert.ToDouble(d.TotalSize) /1024/1024/1024,2) + " GB" + "<BR>";
                        else if (Convert.ToDouble(d.TotalSize) /1024/1024 > 1)
                            successMessage =  successMessage + "  <B>Total size of drive: </B>" +  Math.Round(Convert.ToDouble(d.TotalSize) /1024/1024,2) + " MB" + "<BR>";
                        else if (Convert.ToDouble(d.TotalSize) /1024 > 1)
                            successMessage =  successMessage + "  <B>Total size of drive: </B>" + Math.Round(Convert.ToDouble(d.TotalSize) /1024,2) + " KB" + "<BR>";
                        else
                             successMessage =  successMessage + "  <B>Total size of drive: </B>" +   d.TotalSize + " Bytes" + "<BR>";
                        successMessage =  successMessage + "<BR>-------------------------------------------------<BR>";

                    }  
                }

                 successMessage = successMessage + "<HR><font face='Tahoma' size='2' color='#333333'>Confidentiality Warning: This message and any attachments are intended only for the use of the intended ";
                successMessage = successMessage + "recipient(s), are confidential, and may be privileged. If you are not the intended recipient, you are ";   
                successMessage = successMessage + "hereby notified that any review, re-transmission, conversion to hard copy,copying, circulation or other ";
		            successMessage = successMessage + "use of this message and any attachments is strictly prohibited. If you are not the intended recipient, ";
                successMessage = successMessage + "please notify the sender immediately by return e-mail, and delete this message and any attachments from your system.</font>";
                successMessage = "<HTML><body>" + successMessage + "</body></HTML>";
                
                //variables for sending email
                DirLocation =  Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                objMailMsg.From = new MailAddress("drive.monitor@mailer.example");
                objMailMsg.ReplyTo = new MailAddress("drive.monitor@mailer.example");
                objMailMsg.To.Add(File.ReadAllText(DirLocation + "\\email_ids.txt")); 
                objMailMsg.Subject = "SysInfo - Drives status on " + WindowsIdentity.GetCurrent().Name;
                objMailMsg.Body = successMessage;
                objMailMsg.IsBodyHtml = true;
                // Base64 keeps the one-line HTML body within SMTP's 1000-character line limit.
                objMailMsg.BodyEncoding = System.Text.Encoding.UTF8;
                objSMTP.Host = File.ReadAllText(DirLocation + "\\mail_host.txt");
                //send message
                objSMTP.Send(objMailMsg);
                objMailMsg = null;
             }
            catch (Exception ex)
            {
               Console.WriteLine(ex.Message);

            }
        }
    }
}
