/*
 * Tests drive a real Form1 through reflection on its private fields and methods, with sample input
 * and generated output kept in a fresh temporary directory. xUnit builds a new class instance for
 * each test, so every test gets its own form and directory, and Dispose removes both. One test
 * checks that class names are read from source files. The other sets the names and output path,
 * runs the create-button handler directly and reads back the generated files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ReposiyoryCodeGenerator.Tests
{
    // Drives a real Form1, as Program.Main creates it, through its private members.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Both flags are needed: without Instance, GetField and GetMethod find no instance members
        /// at all.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        readonly Form1 form = new Form1();
        /// <summary>
        /// A random name under the temp path keeps runs apart; the constructor creates the folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Form1Tests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            form.Dispose();
            // The recursive delete also removes the dataaccess and business subfolders the
            // generator writes.
            Directory.Delete(dir, true);
        }

        object Field(string name) { return typeof(Form1).GetField(name, Private).GetValue(form); }
        void SetField(string name, object value) { typeof(Form1).GetField(name, Private).SetValue(form, value); }
        /// <summary>
        /// Invoke wraps any exception thrown by the called method in a TargetInvocationException.
        /// </summary>
        object Call(string name, params object[] args) { return typeof(Form1).GetMethod(name, Private).Invoke(form, args); }

        /// <summary>
        /// The directory is put in front of the parts, so Lines("dataaccess", "IRepository.cs")
        /// reads dir/dataaccess/IRepository.cs.
        /// </summary>
        string[] Lines(params string[] parts) { return File.ReadAllLines(Path.Combine(new[] { dir }.Concat(parts).ToArray())); }

        string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ChoosingModelClassesReadsOneDeclaredNamePerFileInFileOrder()
        {
            // Notes.cs declares no class and must add nothing. Category's declaration is indented
            // inside a namespace, so leading whitespace has to be accepted.
            var paths = new List<string>
            {
                Write("Product.cs", "// a classic model\n/// Product entity class\npublic class Product: BaseEntity\n{\n}\n"),
                Write("Notes.cs", "// nothing declared here\n"),
                Write("Category.cs", "namespace Shop.entities\n{\n\t// the category model class \n\tpublic class Category\n\t{\n\t}\n}\n"),
            };

            var console = new StringWriter();
            // This captures the message GetClassNames writes for each class it finds.
            Console.SetOut(console);
            // The list is passed as the single argument through the params array.
            var names = (List<string>)Call("GetClassNames", paths);

            Assert.Equal(new[] { "Product", "Category" }, names);
            // One message per found name, in the same order as the returned list.
            Assert.Equal("Product classı bulundu" + Environment.NewLine + "Category classı bulundu" + Environment.NewLine, console.ToString());
        }

        [Fact]
        public void GeneratingTheLayerWritesEveryFileWithTheChosenNames()
        {
            // This order matters: the controller commands checked at the end must follow it.
            SetField("ClassNames", new List<string> { "Category", "Address", "Product" });
            SetField("DirectoryPath", dir);
            ((TextBox)Field("DbContextNameTextBox")).Text = "ShopContext";
            ((TextBox)Field("ProjectNameTextBox")).Text = "Shop";

            // The form itself is passed as the sender, as a real click would do.
            Call("CreateRepositoryButton_Click", form, EventArgs.Empty);

            foreach (var name in new[] { "Category", "Address", "Product" })
            {
                Assert.Contains("namespace Shop.dataaccess.Abstract", Lines("dataaccess", "Abstract", "I" + name + "Repository.cs"));
                Assert.Contains("    public class EfCore" + name + "Repository:EfCoreGenericRepository<" + name + ",ShopContext>,I" + name + "Repository",
                    Lines("dataaccess", "Concrete", "EfCore", "EfCore" + name + "Repository.cs"));
                Assert.Contains("namespace Shop.business.Abstract", Lines("business", "Abstract", "I" + name + "Service.cs"));
                Assert.Contains("namespace Shop.business.Concrete", Lines("business", "Concrete", name + "Manager.cs"));
            }
            // The field name lowercases the whole class name, so Category becomes
            // _categoryrepository.
            Assert.Contains("        private ICategoryRepository _categoryrepository;", Lines("business", "Concrete", "CategoryManager.cs"));
            Assert.Contains("namespace Shop.business.Abstract", Lines("business", "IGenericService.cs"));
            Assert.Contains("namespace Shop.dataaccess.Abstract", Lines("dataaccess", "IRepository.cs"));
            var generic = Lines("dataaccess", "EfCoreGenericRepository.cs");
            Assert.Contains("namespace Shop.dataaccess.Concrete.EfCore", generic);
            Assert.Contains("                return _context.Set<TEntity>().ToList();", generic);

            var context = Lines("dataaccess", "ShopContext.cs");
            Assert.Contains("    public partial class ShopContext : DbContext", context);
            // DbSet property names are pluralized: Category becomes Categories, Address becomes
            // Addresses and Product becomes Products.
            Assert.Contains("        public virtual DbSet<Category> Categories { get; set; }", context);
            Assert.Contains("        public virtual DbSet<Address> Addresses { get; set; }", context);
            Assert.Contains("        public virtual DbSet<Product> Products { get; set; }", context);

            Assert.Contains("            services.AddScoped<IAddressService, AddressManager>();", Lines("AAAAStartupScopes.txt"));
            // The whole file is compared, so it must hold exactly one command per class, in
            // ClassNames order, with the pluralized controller name.
            Assert.Equal(new[]
            {
                "dotnet-aspnet-codegenerator controller -name CategoriesController -m Category -dc ShopContext",
                "dotnet-aspnet-codegenerator controller -name AddressesController -m Address -dc ShopContext",
                "dotnet-aspnet-codegenerator controller -name ProductsController -m Product -dc ShopContext",
            }, Lines("AAAACodeGeneratorCodes.txt"));
        }
    }
}
