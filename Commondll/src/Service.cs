/*
 * Controls Windows services through ServiceController: start acts only on a Stopped service and
 * stop only on a Running one, so calls during pending states do nothing, and neither waits for the
 * change to finish.
 */
using System;
using System.ServiceProcess;

namespace Commondll
{
  public  class Service
    {
      //启动服务
        public void ServiceStart(string serviceName,string []serviceParameters)
        {
            using (ServiceController serviceControl = new ServiceController(serviceName))
            {
                if (serviceControl.Status == ServiceControllerStatus.Stopped)
                {
                    serviceControl.Start(serviceParameters);
                }
            }
        }

        //停止服务
        public void ServiceStop(string serviceName)
        {
            using (ServiceController serviceControl = new ServiceController(serviceName))
            {
                if (serviceControl.Status == ServiceControllerStatus.Running)
                { 
                    serviceControl.Stop();
                }
            }
        }
        //判断服务是否存在
        public bool IsServiceExisted(string serviceName)
        {
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController service in services)
            {
                // Matches ServiceName, not the display name, ignoring case; call this before start
                // or stop, whose status read throws on an unknown name.
                if (service.ServiceName.ToLower() == serviceName.ToLower())
                    return true;
            }
            return false;
        }
    }
}
