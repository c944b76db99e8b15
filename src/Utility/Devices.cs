/*
 * Builds a flash file path by joining product, sub-product and language under a fixed folder.
 */
namespace Utility
{
	internal class Devices
	{
		public const string FLASH_FOLDER = "/Software/Files/";

		public static string GetFlashFilePath(string product, string sub_product,
												string language)
		{
			string bin_name = "SX" + product + "/";
			
			bin_name += "SX" + product;

			bin_name += "-";
			bin_name += sub_product;

			bin_name += "-";
			bin_name += language;

			// For product "10", sub_product "A" and language "EN", this returns
			// "/Software/Files//SX10/SX10-A-EN".
			return FLASH_FOLDER + "/" + bin_name;
		}

	}
}
