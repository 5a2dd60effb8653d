/*
 * Defines the stored brand row and the AutoMapper resolvers that take each field out of a
 * BrandJson. Each resolver returns one property as it is, so only the names change, from
 * snake_case to PascalCase, with no conversion of values.
 */
using AutoMapper;
using LorbeVik.Jsons;
using LorbeVik.Utils;
using SQLite.Net.Attributes;
using SQLiteNetExtensions.Attributes;
using System;

namespace LorbeVik.Models
{
	public class Brand :  ObservableObject
	{
		public Brand()
		{
		   
		}
		/// <summary>
		/// Id comes from the JSON id, so rows keep the payload's keys and Fiche.BrandId can point
		/// at them.
		/// </summary>
		[PrimaryKey]
		public int Id { get; set; }
		public string Name { get; set; }
		public Boolean Active { get; set; }
		public DateTime DateCreation { get; set; }
		public DateTime DateUpdate { get; set; }
	}
	public class BrandIdResolver : ValueResolver<BrandJson, int>
	{
		protected override int ResolveCore(BrandJson source)
		{
			return source.id;
		}
	}
	public class BrandNameResolver : ValueResolver<BrandJson, string>
	{
		protected override string ResolveCore(BrandJson source)
		{
			return source.name;
		}
	}
	public class BrandActiveResolver : ValueResolver<BrandJson, Boolean>
	{
		protected override Boolean ResolveCore(BrandJson source)
		{
			return source.active;
		}
	}
	public class BrandDateCreationResolver : ValueResolver<BrandJson, DateTime>
	{
		protected override DateTime ResolveCore(BrandJson source)
		{
			return source.date_creation;
		}
	}
	public class BrandDateUpdateResolver : ValueResolver<BrandJson, DateTime>
	{
		protected override DateTime ResolveCore(BrandJson source)
		{
			return source.date_update;
		}
	}
}
