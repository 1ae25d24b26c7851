// Stand-in for Sentry.Serilog (not served): a Serilog sink that hands events to the Sentry SDK.
// Events at MinimumEventLevel and above are sent with their properties as tags; events at
// MinimumBreadcrumbLevel and above are kept as breadcrumbs; the SDK is flushed and closed when
// Serilog disposes the sink.
using System;
using Sentry.Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    public class SentrySerilogOptions : SentryOptions
    {
        public LogEventLevel MinimumBreadcrumbLevel { get; set; } = LogEventLevel.Information;
        public LogEventLevel MinimumEventLevel { get; set; } = LogEventLevel.Error;
    }

    public sealed class SentrySink : ILogEventSink, IDisposable
    {
        // Indexed by LogEventLevel: Verbose, Debug, Information, Warning, Error, Fatal.
        private static readonly SentryLevel[] EventLevels =
            { SentryLevel.Debug, SentryLevel.Debug, SentryLevel.Info, SentryLevel.Warning, SentryLevel.Error, SentryLevel.Fatal };
        private static readonly BreadcrumbLevel[] BreadcrumbLevels =
            { BreadcrumbLevel.Debug, BreadcrumbLevel.Debug, BreadcrumbLevel.Info, BreadcrumbLevel.Warning, BreadcrumbLevel.Error, BreadcrumbLevel.Fatal };

        private readonly SentrySerilogOptions options;
        private readonly IDisposable sdk;

        public SentrySink(SentrySerilogOptions options)
        {
            this.options = options;
            sdk = SentrySdk.Init(options);
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage();
            if (logEvent.Level >= options.MinimumEventLevel)
            {
                var sentryEvent = new SentryEvent(logEvent.Exception)
                {
                    Message = message,
                    Level = EventLevels[(int)logEvent.Level]
                };
                foreach (var property in logEvent.Properties)
                    sentryEvent.SetTag(property.Key, (property.Value as ScalarValue)?.Value?.ToString() ?? property.Value.ToString());
                SentrySdk.CaptureEvent(sentryEvent);
            }
            if (logEvent.Level >= options.MinimumBreadcrumbLevel)
                SentrySdk.AddBreadcrumb(message, level: BreadcrumbLevels[(int)logEvent.Level]);
        }

        public void Dispose()
        {
            SentrySdk.Flush();
            sdk.Dispose();
        }
    }
}

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        public static LoggerConfiguration Sentry(this LoggerSinkConfiguration writeTo, Action<SentrySerilogOptions> configureOptions)
        {
            var options = new SentrySerilogOptions();
            configureOptions(options);
            return writeTo.Sink(new SentrySink(options));
        }
    }
}
