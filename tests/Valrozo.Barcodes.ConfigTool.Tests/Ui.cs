/*
 * Runs test code on one shared background STA thread and reaches private members by reflection.
 * Run queues an action to that thread, blocks until it has finished and rethrows its exception on
 * the caller with the original stack. Get reads a non-public instance field. Call invokes a
 * non-public instance method and unwraps the TargetInvocationException, so the caller sees the
 * method's own exception.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

// Mono's WinForms wants one thread for all its windows: every form of these tests lives on this one.
static class Ui
{
    static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

    static Ui()
    {
        // GetConsumingEnumerable blocks while the queue is empty and nothing here completes the
        // collection, so the loop lasts for the whole run; IsBackground keeps it from holding the
        // process open.
        var thread = new Thread(() => { foreach (var action in queue.GetConsumingEnumerable()) action(); });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    public static void Run(Action action)
    {
        Exception error = null;
        using (var done = new ManualResetEventSlim())
        {
            queue.Add(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
            done.Wait();
        }
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    public static T Get<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    public static void Call(object owner, string method, params object[] args)
    {
        try
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }
}
