using System.Collections.Generic;
using UnityEngine;

namespace Downloadable
{
    /// <summary>
    /// Utility class for resolving platform-specific URLs based on URL templates.
    /// </summary>
    public static class PlatformURLResolver
    {
        /// <summary>
        /// Folder names for {platform}. Editor and player of one OS share a name, so running in the
        /// editor fetches the same files as the build. Platforms not listed fall back to the
        /// lowercased enum name in GetPlatformName.
        /// </summary>
        private static readonly Dictionary<RuntimePlatform, string> PlatformNames = new Dictionary<RuntimePlatform, string>()
        {
            {RuntimePlatform.WindowsPlayer, "windows"},
            {RuntimePlatform.WindowsEditor, "windows"},
            {RuntimePlatform.OSXEditor, "macos"},
            {RuntimePlatform.OSXPlayer, "macos"},
            {RuntimePlatform.LinuxEditor, "linux"},
            {RuntimePlatform.LinuxPlayer, "linux"},
            {RuntimePlatform.Android, "android"},
            {RuntimePlatform.IPhonePlayer, "ios"},
            {RuntimePlatform.WSAPlayerARM, "windows"},
            {RuntimePlatform.WSAPlayerX64, "windows"},
            {RuntimePlatform.WSAPlayerX86, "windows"}
        };

        /// <summary>
        /// Names for {buildtarget}. Platforms not listed fall back to the enum name with its case
        /// unchanged.
        /// </summary>
        private static readonly Dictionary<RuntimePlatform, string> BuildTargetNames = new Dictionary<RuntimePlatform, string>()
        {
            {RuntimePlatform.WindowsPlayer, "StandaloneWindows64"},
            {RuntimePlatform.WindowsEditor, "StandaloneWindows64"},
            {RuntimePlatform.OSXPlayer, "StandaloneOSX"},
            {RuntimePlatform.OSXEditor, "StandaloneOSX"},
            {RuntimePlatform.LinuxPlayer, "StandaloneLinux64"},
            {RuntimePlatform.LinuxEditor, "StandaloneLinux64"},
            {RuntimePlatform.Android, "Android"},
            {RuntimePlatform.IPhonePlayer, "iOS"},
            {RuntimePlatform.WSAPlayerARM, "WSAPlayer"},
            {RuntimePlatform.WSAPlayerX64, "WSAPlayer"},
            {RuntimePlatform.WSAPlayerX86, "WSAPlayer"}
        };

        // Custom placeholder dictionary for additional replacements
        private static readonly Dictionary<string, string> CustomPlaceholders = new Dictionary<string, string>();

        /// <summary>
        /// Resolves a URL template by replacing placeholders with platform-specific values.
        /// </summary>
        /// <param name="urlTemplate">URL template with placeholders</param>
        /// <returns>Platform-specific URL</returns>
        public static string ResolveURL(string urlTemplate)
        {
            // Null or empty input is handed back as it is rather than throwing.
            if (string.IsNullOrEmpty(urlTemplate))
                return urlTemplate;
                
            // With no brace there can be no placeholder, so the string is returned without any
            // replacement passes.
            if (!urlTemplate.Contains("{"))
                return urlTemplate;
                
            string resolvedURL = urlTemplate;
            // This resolves for the platform the app runs on. ValidateURLTemplate goes through
            // ResolveURLForPlatform to try other platforms.
            RuntimePlatform platform = Application.platform;
            
            // Replace {platform} placeholder
            if (resolvedURL.Contains("{platform}"))
            {
                string platformName = GetPlatformName(platform);
                resolvedURL = resolvedURL.Replace("{platform}", platformName);
            }
            
            // Replace {buildtarget} placeholder
            if (resolvedURL.Contains("{buildtarget}"))
            {
                string buildTargetName = GetBuildTargetName(platform);
                resolvedURL = resolvedURL.Replace("{buildtarget}", buildTargetName);
            }
            
            // Replace {arch} placeholder
            if (resolvedURL.Contains("{arch}") || resolvedURL.Contains("{architecture}"))
            {
                // {arch} and {architecture} are aliases and always receive the same value.
                string architecture = GetArchitecture();
                resolvedURL = resolvedURL.Replace("{arch}", architecture);
                resolvedURL = resolvedURL.Replace("{architecture}", architecture);
            }
            
            // Replace {version} placeholder with app version
            if (resolvedURL.Contains("{version}"))
            {
                resolvedURL = resolvedURL.Replace("{version}", Application.version);
            }
            
            // Apply custom placeholders
            foreach (var placeholder in CustomPlaceholders)
            {
                // Custom placeholders run last, so a key named "platform", "arch" or "version"
                // finds nothing left to replace. A braced name inside a custom value is not
                // resolved again. Example: SetCustomPlaceholder("region", "eu") turns "/{region}/"
                // into "/eu/".
                resolvedURL = resolvedURL.Replace("{" + placeholder.Key + "}", placeholder.Value);
            }
            
            return resolvedURL;
        }

        /// <summary>
        /// Gets the platform name for the given platform.
        /// </summary>
        public static string GetPlatformName(RuntimePlatform platform)
        {
            if (PlatformNames.TryGetValue(platform, out string name))
                return name;
            
            return platform.ToString().ToLower();
        }

        /// <summary>
        /// Gets the build target name for the given platform.
        /// </summary>
        public static string GetBuildTargetName(RuntimePlatform platform)
        {
            if (BuildTargetNames.TryGetValue(platform, out string name))
                return name;
            
            return platform.ToString();
        }

        /// <summary>
        /// Gets the architecture for the current platform.
        /// </summary>
        public static string GetArchitecture()
        {
            // WSA players are identified from the enum. Any other platform gets arm64 only when
            // the processor type string contains "Apple", and x64 in every other case.
            if (Application.platform == RuntimePlatform.WSAPlayerARM)
                return "arm";
            if (Application.platform == RuntimePlatform.WSAPlayerX64)
                return "x64";
            if (Application.platform == RuntimePlatform.WSAPlayerX86)
                return "x86";
            if (SystemInfo.processorType.Contains("Apple"))
                return "arm64";
            
            // Default to x64 for desktop platforms
            return "x64";
        }

        /// <summary>
        /// Sets a custom placeholder value that can be used in URL templates.
        /// </summary>
        /// <param name="key">Placeholder key (without curly braces)</param>
        /// <param name="value">Value to replace the placeholder with</param>
        public static void SetCustomPlaceholder(string key, string value)
        {
            // Keys are given without braces, and setting an existing key overwrites it. The table
            // is static, so a value applies to every later resolution until
            // ClearCustomPlaceholders is called.
            CustomPlaceholders[key] = value;
        }
        
        /// <summary>
        /// Clears all custom placeholders.
        /// </summary>
        public static void ClearCustomPlaceholders()
        {
            CustomPlaceholders.Clear();
        }

        /// <summary>
        /// Validates a URL template against common URL patterns.
        /// </summary>
        /// <param name="urlTemplate">URL template to validate</param>
        /// <returns>List of validation warnings, or empty list if valid</returns>
        public static List<string> ValidateURLTemplate(string urlTemplate)
        {
            List<string> warnings = new List<string>();
            
            if (string.IsNullOrEmpty(urlTemplate))
            {
                warnings.Add("URL is empty");
                return warnings;
            }
            
            // Check for balanced curly brackets
            int openBrackets = 0;
            // Only the totals are compared, so "}{" counts as balanced.
            int closeBrackets = 0;
            
            foreach (char c in urlTemplate)
            {
                if (c == '{') openBrackets++;
                if (c == '}') closeBrackets++;
            }
            
            if (openBrackets != closeBrackets)
                warnings.Add("Mismatched curly brackets in URL template");
            
            // Test resolution for all common platforms
            RuntimePlatform[] platforms = new RuntimePlatform[] 
            {
                RuntimePlatform.WindowsPlayer,
                RuntimePlatform.Android,
                RuntimePlatform.IPhonePlayer
            };
            
            // Only Windows, Android and iOS are tried.
            foreach (var platform in platforms)
            {
                try
                {
                    // ResolveURLForPlatform fills only platform, buildtarget and arch. Any other
                    // brace pair that remains, such as {version} or a custom key, is reported as
                    // unresolved.
                    string resolvedURL = ResolveURLForPlatform(urlTemplate, platform);
                    
                    // Check if any placeholders remain unresolved
                    if (resolvedURL.Contains("{") && resolvedURL.Contains("}"))
                        warnings.Add($"URL contains unresolved placeholders for {platform}");
                }
                catch (System.Exception ex)
                {
                    warnings.Add($"Error resolving URL for {platform}: {ex.Message}");
                }
            }
            
            return warnings;
        }
        
        /// <summary>
        /// This mirrors the platform part of ResolveURL for a given platform without reading
        /// Application.platform. It does not touch {version} or CustomPlaceholders.
        /// </summary>
        private static string ResolveURLForPlatform(string urlTemplate, RuntimePlatform platform)
        {
            string resolvedURL = urlTemplate;
            
            // Replace {platform} placeholder
            if (resolvedURL.Contains("{platform}"))
                resolvedURL = resolvedURL.Replace("{platform}", GetPlatformName(platform));
            
            // Replace {buildtarget} placeholder
            if (resolvedURL.Contains("{buildtarget}"))
                resolvedURL = resolvedURL.Replace("{buildtarget}", GetBuildTargetName(platform));
            
            // Replace {arch} placeholder
            if (resolvedURL.Contains("{arch}") || resolvedURL.Contains("{architecture}"))
            {
                // The architecture is a fixed choice here: arm64 for Android and x64 for
                // everything else, so it need not match GetArchitecture.
                string arch = platform == RuntimePlatform.Android ? "arm64" : "x64";
                resolvedURL = resolvedURL.Replace("{arch}", arch);
                resolvedURL = resolvedURL.Replace("{architecture}", arch);
            }
            
            return resolvedURL;
        }
    }
}
