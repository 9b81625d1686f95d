using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the screens as a user would: while a window runs, a timer closes each message box it
/// meets (recording its caption and text) and, when none is open, runs the test's next step. A
/// step that returns false is tried again on the next tick.
/// </summary>
internal sealed class Ui
{
    public readonly List<string> Messages = new List<string>();

    public void Run(Action start, params Func<bool>[] steps)
    {
        int next = 0;
        Exception failure = null;
        DateTime deadline = DateTime.Now.AddSeconds(30);
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            Form box = open.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            try
            {
                if (box != null)
                {
                    Messages.Add(box.Text + ": " + Field<string>(box, "msgbox_text"));
                    box.Close();
                }
                else if (next < steps.Length && DateTime.Now < deadline && steps[next]())
                {
                    next++;
                }
            }
            catch (Exception e)
            {
                failure = e;
            }
            if (DateTime.Now > deadline || failure != null)
            {
                // A window the steps did not close would block the run: fail instead of hanging.
                timer.Stop();
                foreach (Form form in open)
                    form.Close();
            }
        };
        timer.Start();
        try
        {
            start();
        }
        finally
        {
            timer.Stop();
            timer.Dispose();
        }
        if (failure != null)
            throw new InvalidOperationException("a step failed", failure);
        Assert.True(next == steps.Length, "steps left undone: " + (steps.Length - next) + "; messages: " + string.Join(" | ", Messages));
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// Clicks the button from the message loop, so that a window the click opens does not hold up
    /// the step that follows.
    /// </summary>
    public static bool Click(object form, string button)
    {
        Button target = Field<Button>(form, button);
        target.BeginInvoke((MethodInvoker)target.PerformClick);
        return true;
    }

    /// <summary>Raises the control's KeyDown as a key press would.</summary>
    public static bool Key(Control control, Keys key)
    {
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        return true;
    }
}

/// <summary>
/// The throwaway PostgreSQL server of the test run: 127.0.0.1 port 5444 unless TEST_PGHOST and
/// TEST_PGPORT say otherwise, user postgres with trust authentication.
/// </summary>
internal static class TestDb
{
    public static readonly string Host = Environment.GetEnvironmentVariable("TEST_PGHOST") ?? "127.0.0.1";
    public static readonly int Port = Convert.ToInt32(Environment.GetEnvironmentVariable("TEST_PGPORT") ?? "5444");

    /// <summary>Opens a connection to the postgres database and publishes it as the shared one.</summary>
    public static DatabaseConnection OpenShared()
    {
        DatabaseConnection connection = new DatabaseConnection("postgres", "postgres", string.Empty, Host, Port);
        Assert.Equal(0, connection.Open());
        AppConfig.Connection = connection;
        return connection;
    }
}
