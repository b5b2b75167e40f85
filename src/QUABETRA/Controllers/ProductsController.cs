/*
 * Serves the product pages: Clothing and Gifting read the image files in a folder under the web
 * root, convert each physical path to a site-relative URL with VirtualPath, derive a thumbnail URL
 * by renaming the folder, and pass the list to the view as its model.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace QUABETRA.Controllers
{
    public class ProductsController : Controller
    {
        // GET: Products
        public ActionResult Index()
        {
            return View();
        }

        //Products/Clothing
        public ActionResult Clothing()
        {
            var files= Directory.EnumerateFiles(Server.MapPath("~/content/images/Clothing"));
            // Replace changes every "Clothing", so "/content/images/Clothing/a.jpg" becomes
            // "/content/images/ClothingT/a.jpg", and a file name containing "Clothing" changes
            // too.
            var img = files.Select(f => new Image{
                
                   MainImage= VirtualPath(f).Replace("\\","/"),
                   ThumbNail= VirtualPath(f).Replace("\\", "/").Replace("Clothing","ClothingT") }).ToList();

            return View(img);

            
        }

        //Products/Branding
        public ActionResult Branding()
        {
            return View();
        }
        //Products/Printing
        public ActionResult Printing()
        {
            return View();
        }
        //Products/Gifting
        public ActionResult Gifting()
        {
            var files = Directory.EnumerateFiles(Server.MapPath("~/content/images/Branding"));
            var img = files.Select(f => new Image()
            {
                MainImage=VirtualPath(f).Replace("\\", "/"),
                ThumbNail= VirtualPath(f).Replace("\\", "/").Replace("Branding", "BrandT")
            }).ToList();

            return View(img);
        }

        public string VirtualPath(string path)
        {
            // Cuts at the first "content" in any case: "C:\site\Content\images\a.jpg" gives
            // "/Content\images\a.jpg", and callers then turn backslashes into slashes; with no
            // match, index is -1 and Substring throws.
            int index = path.IndexOf("content", StringComparison.InvariantCultureIgnoreCase);
            return $"/{path.Substring(index)}";
        }
       


        public class Image
        {
            public string ThumbNail{ get; set; }
            public string MainImage { get; set; }

            public string Title { get; set; }
        }

    }
}
