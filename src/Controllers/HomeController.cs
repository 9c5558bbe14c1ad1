/*
 * Serves the home and privacy pages, each returning its default view.
 */
using Microsoft.AspNetCore.Mvc;

namespace Chenguang.Controllers;

public class HomeController : Controller
{
    public IActionResult Index() => View();

    public IActionResult Privacy() => View();
}
