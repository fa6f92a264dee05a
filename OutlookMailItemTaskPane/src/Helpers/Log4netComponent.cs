using System;
using System.Collections.Generic;
using System.Linq;

using log4net.Core;
using log4net.Config;
using log4net.Appender;

using OutlookMailItemTaskPane.Properties;
using System.Reflection;
using OutlookMailItemTaskPane.Core;
using System.IO;


namespace OutlookMailItemTaskPane.Helpers 
{
	public static class Log4netComponent
	{
		#region fields
		private static readonly log4net.ILog log;
		//Name of file to log to
		private const string LogFileName = "prileVelLog.txt";

		private static log4net.Repository.Hierarchy.Hierarchy hierarchy = null;
		private static List<IAppender> appenders = null; 
		#endregion

		#region constructors
		static Log4netComponent()
		{
			log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
			//Call this once, to configure log4net from your app.config
			Init();

		} 
		#endregion

		#region private methods
		
		private static void Init()
		{
			//need to set the log file in the fashion so it is configurable by Settings and appenders are changeable.
			log4net.GlobalContext.Properties["LogFileName"] = GetLogLocation();

			// The LogFileName global property has to be set before Configure runs, because the
			// configuration reads it when it builds the file appenders.
			XmlConfigurator.Configure();

			hierarchy = log4net.LogManager.GetRepository() as log4net.Repository.Hierarchy.Hierarchy;
			// The layout is activated before it is assigned. Each rolling file appender is then
			// activated again after the swap so the new pattern takes effect.
			log4net.Layout.PatternLayout patternLayout
				= new log4net.Layout.PatternLayout()
				{ ConversionPattern = "%date{yyyy-MM-dd HH:mm:ss,fff} %level [%thread] %logger - %method(%line) | %message%newline%exception" };
			patternLayout.ActivateOptions();

			if (hierarchy != null)
			{
				// The appenders are captured once here. Appenders added by a later reconfiguration
				// are not in this list.
				appenders = hierarchy.GetAppenders().ToList();
				if(appenders != null)
				{
					log.Info(appenders.Count.ToString() + " appenders loaded");
					for (int i = 0; i < appenders.Count; i++)
					{
						// This is an exact type match, so subclasses of RollingFileAppender keep
						// the layout from their configuration.
						if (appenders[i].GetType() == typeof(log4net.Appender.RollingFileAppender))
						{
							RollingFileAppender fileAppender = (RollingFileAppender)appenders[i];
							fileAppender.Layout = patternLayout;
							fileAppender.ActivateOptions();
							log.Info("Loaded appender name = " + appenders[i].Name + "(layout: " + ((log4net.Layout.PatternLayout)fileAppender.Layout).ConversionPattern + ")");
						}
						else
						{
							log.Info("Loaded appender name = " + appenders[i].Name);
						}						
					}
				}
			}
			else
			{
				log.Fatal("Log4Net Configuration error: Repository is null");
			}

			//Event handlers have to be bound after the XmlConfigurator has run through app.config
			hierarchy.ConfigurationChanged += new log4net.Repository.LoggerRepositoryConfigurationChangedEventHandler(OnConfigurationChanged);
			// The handlers are attached only after Configure has run, so the first configuration
			// does not raise them.
			hierarchy.ConfigurationReset += new log4net.Repository.LoggerRepositoryConfigurationResetEventHandler(OnConfigurationReset);
		}

		#endregion

		#region public methods
		public static string GetLogLocation()
		{
			return Path.Combine(ApplicationSettings.Settings.LocalSettingsPath,  LogFileName);
		}

		public static void InitLog4Net()
		{
			//need to set the log file in the fashion so it is configurable by Settings and appenders are changeable.
			log4net.GlobalContext.Properties["LogFileName"] = GetLogLocation();
			// This does not reconfigure log4net. It sets the file property again and applies the
			// debug setting: Debug when it is on, Info otherwise.
			SetRootLoggingLevel(Settings.Default.debugMode);

		}
		public static void OnConfigurationChanged(object sender, EventArgs e)
		{
			log.Info("Configuration was changed");
		}
		
		public static void OnConfigurationReset(object sender, EventArgs e)
		{
			log.Warn("Configuration was reset!  All appenders were removed!");
		}

		public static List<log4net.Appender.IAppender> GetListOfAppenders()
		{
			return appenders;
		}

		/// <summary>
		/// Get Log4Net Root Logging Level.  Logging messages at this level or above are enabled:
		/// https://logging.apache.org/log4net/release/sdk/log4net.Core.Level.html
		/// </summary>
		/// <returns>Level</returns>
		public static Level GetRootLoggingLevel()
		{
			return hierarchy.Root.Level;
		}

		/// <summary>
		/// Set Log4Net Root Logging Level.  Logging messages at this level or above are enabled:
		/// https://logging.apache.org/log4net/release/sdk/log4net.Core.Level.html
		/// </summary>
		/// <param name="aLevel">level</param>
		public static void SetRootLoggingLevel(Level aLevel)
		{
			log.Info("Set RootLoggingLevel to " + ((aLevel == null)?(null):(aLevel.ToString())));
			// The root level applies to every logger that has no level of its own.
			hierarchy.Root.Level = aLevel;
		}

		public static void SetRootLoggingLevel(bool debugMode)
		{
			if (debugMode)
				SetRootLoggingLevel(Level.Debug);
			else
				SetRootLoggingLevel(Level.Info);
		}

		/// <summary>
		/// Get Threshold for entire repository (default for log4net log object)
		/// </summary>
		/// <returns>Level</returns>
		public static Level GetRepositoryThreshold()
		{
			return log.Logger.Repository.Threshold;
		}

		/// <summary>
		/// Set Threshold for entire repository (default for log object)
		/// </summary>
		/// <param name="aLevel"></param>
		public static void SetRepositoryThreshold(Level aLevel)
		{
				// The repository threshold drops events below it before any logger or appender
				// level is checked.
				log.Logger.Repository.Threshold = aLevel;
		}

		/// <summary>
		/// Get Log4Net Logging Level for the appender.
		/// https://logging.apache.org/log4net/release/sdk/log4net.Core.Level.html
		/// </summary>
		/// <param name="anAppenderName">appender </param>
		/// <returns>Level</returns>
		public static Level GetAppenderThreshold(string anAppenderName)
		{
			// Returns null when the appender list is missing, the name is unknown, or the lookup
			// throws.
			Level theLevel = null;

			try
			{
				if(appenders != null)
				{
					// Find returns null for an unknown name. Null is not an AppenderSkeleton, so
					// an unknown name takes the warning branch.
					IAppender anAppender = appenders.Find(x => x.Name == anAppenderName);
					if(anAppender is AppenderSkeleton)
					{
						AppenderSkeleton anAppenderSkeleton = anAppender as AppenderSkeleton;
						theLevel = anAppenderSkeleton.Threshold;
						return theLevel;
					}
					else
					{
						log.Warn("Appender " + anAppenderName + " is not an AppenderSkeleton type.");
					}
					
				}
				else
				{
					log.Warn("Log4Net Configuration problem: list of appenders is null");
				}
			}
			catch (Exception ex)
			{
				log.Error("Could not find appender = " + anAppenderName + ", Exception: " + ex.ToString());
			}

			return theLevel;
		}

		/// <summary>
		/// Set Log4Net Logging Level for the appender.
		/// https://logging.apache.org/log4net/release/sdk/log4net.Core.Level.html
		/// </summary>
		/// <param name="anAppenderName"></param>
		/// <param name="aLevel"></param>
		public static void SetAppenderThreshold(string anAppenderName, Level aLevel)
		{

			try
			{
				if (appenders != null || aLevel != null)
				{
					IAppender anAppender = appenders.Find(x => x.Name == anAppenderName);
					// An unknown name reaches this check as null and is logged as the wrong type.
					if (anAppender is AppenderSkeleton)
					{
						AppenderSkeleton anAppenderSkeleton = anAppender as AppenderSkeleton;
						anAppenderSkeleton.Threshold = aLevel;
					}
					else
					{
						log.Error("Appender " + anAppenderName + " is not an AppenderSkeleton type.  Threshold cannot be set");
					}

				}
				else
				{
					log.Fatal("Log4Net Configuration problem: list of appenders is null");
				}
			}
			catch (Exception ex)
			{
				log.Error("Could not find appender = " + anAppenderName + ", Exception: " + ex.ToString());
			}
		} 
		#endregion public methods


	}//end class init
}
