// Stand-in for the remote DO module on a COM line, not a model of the real device:
// it answers ">" to @AA<data> and #AA00<data> for its own address, keeps its outputs and prints a line for
// each command; a command for another address gets no reply.
using System;

namespace PACNET
{
    internal class DOModule
    {
        internal readonly string Port;
        private readonly int address;
        private uint outputs;

        internal DOModule(string port, int address)
        {
            Port = port;
            this.address = address;
        }

        /// <summary>Takes one command ended by CR and returns the reply, or null for none.</summary>
        internal string Receive(string command)
        {
            string body = command.TrimEnd('\r');
            int dataAt = body.StartsWith("@") ? 3 : body.StartsWith("#") && body.Substring(3, 2) == "00" ? 5 : 0;
            if (dataAt == 0 || Convert.ToInt32(body.Substring(1, 2), 16) != address)
            {
                return null;
            }
            outputs = Convert.ToUInt32(body.Substring(dataAt), 16);
            Console.WriteLine(Port + " " + body + " -> DO 0x" + outputs.ToString("X2"));
            return ">";
        }
    }
}
