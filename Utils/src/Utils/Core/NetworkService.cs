/*
 * Static helpers for HTTP downloads and requests and for building a machine identity string.
 * GetMACAddress formats each interface's six-byte hardware address through the GetMAC overloads,
 * then appends the WMI UUID from GetUUID and joins everything with commas. Download and GetUUID
 * turn any exception into false or a fallback result. HttpPostJson and HttpGet let exceptions
 * reach the caller.
 */
using Foundation;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

namespace Utils.Core
{
    public class NetworkService
    {
        /// <summary>
        /// Reads the whole body into memory before writing, so the file is written only after the
        /// download finishes; any failure, whether network or file, returns false.
        /// </summary>
        public static bool Download(string url, string filePath)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    byte[] result = client.GetByteArrayAsync(url).WaitResult();
                    System.IO.File.WriteAllBytes(filePath, result);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static string GetMAC(PhysicalAddress physAddress)
        {
            
            if (physAddress == null)
            {
                return null;
            }

            return GetMAC(physAddress.GetAddressBytes());
        }

        /// <summary>
        /// Accepts only six-byte addresses and writes each byte as two uppercase hex digits joined
        /// by colons, giving a 17-character string; null or any other length gives null.
        /// </summary>
        public static string GetMAC(byte[] address)
        {
            List<string> lstMac = new List<string>();
            if (address == null)
            {
                return null;
            }

            if (address.Length != 6)
            {
                return null;
            }

            foreach(byte b in address)
            {
                lstMac.Add(b.ToString("X2"));
            }

            return String.Join(":", lstMac.ToArray());
        }

        /// <summary>
       /// NetworkInterfaces에서 MAC주소를 쉼표로 구분해 반환한다.
       /// 따라서 프로그램에서 반드시 쉼표로 구분해야 한다.
       /// UUID는 MAC뒤에 오도록한다.
       /// </summary>
        public static String GetMACAddress()
        {
            List<string> lst = new List<string>();

            // Interfaces without a six-byte address, such as those that report an empty one,
            // produce null and are left out.
            foreach(NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string phyAddress = GetMAC(nic.GetPhysicalAddress());
                if (!String.IsNullOrEmpty(phyAddress))
                {
                    lst.Add(phyAddress);

                }
            }

            // The UUID or its fallback always comes last, even when no interface added an address.
            lst.Add(GetUUID());
            return String.Join(",", lst.ToArray());
        }

        /// <summary>
        /// Queries WMI for Win32_ComputerSystemProduct and returns the UUID of the first result. No
        /// result, or any exception including a missing UUID property, gives the all-F fallback.
        /// </summary>
        public static string GetUUID()
        {
            try
            {
                System.Management.ManagementScope mgScope = new System.Management.ManagementScope(@"\\.\ROOT\cimv2");
                System.Management.ObjectQuery query = new System.Management.ObjectQuery("SELECT * FROM Win32_ComputerSystemProduct");
                System.Management.ManagementObjectSearcher mgr = new System.Management.ManagementObjectSearcher(mgScope, query);

                foreach (System.Management.ManagementObject obj in mgr.Get())
                {
                    return obj["UUID"].ToString();
                }

                return "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF";
            }
            catch (Exception)
            {
                return "FFFFFFFF-FFFF-FFFF-FFFF-FFFFFFFFFFFF"; 
            }
        }

        /// <summary>
        /// Reads 4096-byte chunks as ASCII until the blank line that ends the headers appears or
        /// the stream ends. Any bytes after that blank line in the last chunk are consumed from the
        /// stream and included in the returned string.
        /// </summary>
        public static string ReadHttpHeaders(System.IO.Stream stream)
        {
            byte[] buffer = new byte[4096];
            var headers = "";
            while (!headers.Contains("\r\n\r\n"))
            {
                int count = stream.Read(buffer, 0, buffer.Length);
                if (count == 0)
                    break;

                headers += System.Text.Encoding.ASCII.GetString(buffer, 0, count);
            }

            return headers;
        }

        /// <summary>
        /// Replaces the process-wide protocol set with TLS 1.2 alone, which affects connections
        /// opened afterwards through ServicePointManager.
        /// </summary>
        public static void UseTls12()
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
        }

        public static string HttpPostJson(string url, string json)
        {
            try
            {
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = "application/json; charset=UTF-8";
                // The StreamWriter below writes UTF-8 without a byte order mark, so this byte
                // count matches what is sent.
                req.ContentLength = Encoding.UTF8.GetByteCount(json);
                System.IO.StreamWriter stOut = new System.IO.StreamWriter(req.GetRequestStream());
                stOut.Write(json);
                stOut.Flush();
                stOut.Close();
                // GetResponse throws a WebException for error status codes, and it reaches the
                // caller through the rethrow.
                System.IO.StreamReader stIn = new System.IO.StreamReader(req.GetResponse().GetResponseStream());

                return stIn.ReadToEnd();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string HttpGet(string url)
        {
            try
            {
                System.Net.WebRequest req = System.Net.WebRequest.Create(url);
                req.Method = "GET";
                // Returns the whole response body as text; any failure reaches the caller
                // unchanged.
                System.IO.StreamReader stIn = new System.IO.StreamReader(req.GetResponse().GetResponseStream());
                return stIn.ReadToEnd();
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
