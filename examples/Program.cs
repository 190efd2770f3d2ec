using System;
using MeltaRel;

// The host's part: the settings come as one CadenaCFDI on the command line.
class Ejemplo
{
    static void Main(string[] args)
    {
        TimbrarCFDI_FD timbrado = new TimbrarCFDI_FD(args.Length > 0 ? args[0] : "");
        timbrado.AsignarAccion();
        Console.WriteLine("Ack: " + timbrado.Ack);
        Console.WriteLine("DescripcionError: " + timbrado.DescripcionError);
    }
}
