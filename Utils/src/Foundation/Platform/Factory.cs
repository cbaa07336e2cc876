/*
 * A static front for platform services: Initialize stores an IFactory and each static method
 * forwards to it. Before Initialize, the methods that call Instance directly throw
 * NullReferenceException, while SaveAutodesk, LoadSTEP and LoadDWG use null-conditional calls and
 * so do nothing or return null.
 */
namespace Foundation.Platform;

using Foundation.Drawing;
using Foundation.Drawing3D;
using System;
using System.IO;
using System.Windows.Forms;

public class Factory
{
    protected static IFactory Instance;

    public static IAutocadOutput CreateAutocadOutput()
    {
        return Instance.CreateAutocadOutput();
    }

    public static IAutodeskReader CreateAutodeskReader()
    {
        return Instance.CreateAutodeskReader();
    }

    public static Control CreateControl3D()
    {
        return Instance.CreateControl3D();
    }

    public static string GenerateSource2DFromAutocad(string filename)
    {
        return Instance.GenerateSource2DFromAutocad(filename);
    }

    public static string GenerateSource3DFromAutocad(string filename)
    {
        return Instance.GenerateSource3DFromAutocad(filename);
    }

    public static void Initialize(IFactory factory)
    {
        // Instance is static, so a later call replaces the factory for every caller.
        Instance = factory;
    }

    public static void OnExit(object sender, EventArgs args)
    {
        // Every exception is swallowed, including a NullReferenceException from a missing factory,
        // so exit handling never throws from here.
        try
        {
            Instance.OnExit(sender, args);
        }
        catch (Exception)
        {
            // ignored
        }
    }

    public static IReport CreateReport()
    {
        return Instance.CreateReport();
    }

    public static void SaveAutodesk(string filename, Action<IDrawer3D> drawAction)
    {
        Instance?.SaveAutodesk(filename, drawAction);
    }

    public static IDrawable3D LoadSTEP(Stream stream)
    {
        return Instance?.LoadSTEP(stream);
    }

    public static IDrawable2D LoadDWG(Stream stream)
    {
        return Instance?.LoadDWG(stream);
    }
}
