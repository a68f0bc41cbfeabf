using System;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("Backend.Tests.Configuracao", "Backend.Tests")]

namespace Backend.Tests
{
    /// <summary>
    /// On Mono, a settings class (ApplicationSettingsBase) reads the configuration of the entry
    /// assembly, and a test host has none, so every setting would keep its coded default (addresses
    /// of other machines). Mono's settings provider takes the file of a ConfigurationFileMap type
    /// when one is set (the hook ASP.NET uses for Web.config): Garantir points it at the test
    /// assembly's own configuration, then checks that it took. It runs before any test (as the test
    /// framework) and again before any call that reaches an address from the settings.
    /// </summary>
    public class Configuracao : XunitTestFramework
    {
        public Configuracao(IMessageSink sink) : base(sink)
        {
            Garantir();
        }

        public static void Garantir()
        {
            // System.Web's configuration manager points the same hook at its own map when its
            // class is first used (the SOAP clients do): it runs first, so that it does not undo this.
            RuntimeHelpers.RunClassConstructor(typeof(System.Web.Configuration.WebConfigurationManager).TypeHandle);
            Type provider = typeof(ApplicationSettingsBase).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider", true);
            provider.GetField("webConfigurationFileMapType", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, typeof(ArquivoDeTeste));

            Type settings = typeof(global::QuaneVia.LogSW).Assembly.GetType("QuaneVia.Properties.Settings");
            object valor = settings.GetProperty("SysLogIP").GetValue(settings.GetProperty("Default").GetValue(null));
            if (!"127.0.0.1".Equals(valor))
                throw new InvalidOperationException("The test configuration was not applied: SysLogIP is " + valor);
        }

        public class ArquivoDeTeste : ConfigurationFileMap
        {
            public ArquivoDeTeste() : base(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
            {
            }
        }
    }
}
