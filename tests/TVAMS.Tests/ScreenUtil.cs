using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TVAMS.Tests
{
    /// <summary>
    /// Helpers of the screen tests: reads a form's control fields and answers the modal form that
    /// a call opens, from a timer running inside its modal loop.
    /// </summary>
    public static class ScreenUtil
    {
        /// <summary>
        /// A private or protected field of a form, looked up along its base classes.
        /// </summary>
        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (info != null)
                    return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        /// <summary>
        /// Calls a private or protected method of a form.
        /// </summary>
        public static object Call(object owner, string method, params object[] args)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo info = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                if (info != null)
                    return info.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, method);
        }

        /// <summary>
        /// Runs action, answering each modal form it opens with answer (in order); an answer
        /// closes its form itself, or it is closed after the answer.
        /// </summary>
        public static void Modal(Action action, params Action<Form>[] answers)
        {
            int next = 0;
            Exception failure = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null || next >= answers.Length)
                    return;
                timer.Stop();
                Action<Form> answer = answers[next++];
                // The answer runs from the form's message loop, not inside the tick, so that the
                // modal forms it opens get their own answers.
                form.BeginInvoke((Action)delegate
                {
                    try
                    {
                        answer(form);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                    }
                    if (form.Visible && form.Modal)
                        form.Close();
                    timer.Start();
                });
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            if (failure != null)
                throw failure;
            if (next < answers.Length)
                throw new InvalidOperationException("Only " + next + " of " + answers.Length + " modal forms were opened by " + action.Method.Name);
        }
    }
}
