/*
 * Forwards each Serilog event to the iiko Front plugin log, using the format provider to render
 * its message.
 */
using System;

using Serilog.Core;
using Serilog.Events;

namespace Plugin.LogEventSinks
{
    public class IikoSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage(_formatProvider);

            // Maps levels as follows: Error with an exception keeps the exception, Error alone
            // goes to Error, and Information goes to Info. Every other level goes to Warn without
            // its exception, so a Fatal event with an exception is logged as a Warn message only.
            if (logEvent.Level == LogEventLevel.Error && logEvent.Exception != null)
            {
                Resto.Front.Api.PluginContext.Log.Error(message, logEvent.Exception);
                return;
            }

            if (logEvent.Level == LogEventLevel.Error)
            {
                Resto.Front.Api.PluginContext.Log.Error(message);
                return;
            }

            if (logEvent.Level == LogEventLevel.Information)
            {
                Resto.Front.Api.PluginContext.Log.Info(message);
                return;
            }

            Resto.Front.Api.PluginContext.Log.Warn(message);
        }
    }
}
