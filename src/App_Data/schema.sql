CREATE DATABASE propertydb;
CREATE USER IF NOT EXISTS 'propertyuser'@'localhost' IDENTIFIED BY 'propertypass';
GRANT ALL ON propertydb.* TO 'propertyuser'@'localhost';
USE propertydb;

CREATE TABLE state (state_id INT AUTO_INCREMENT PRIMARY KEY, statename VARCHAR(50) NOT NULL);
CREATE TABLE city (city_id INT AUTO_INCREMENT PRIMARY KEY, cityname VARCHAR(50) NOT NULL, state_id INT NOT NULL REFERENCES state (state_id));
CREATE TABLE property_category (pcategory_id INT AUTO_INCREMENT PRIMARY KEY, category_name VARCHAR(50) NOT NULL, property_type VARCHAR(20) NOT NULL);
CREATE TABLE ads (adv_id INT AUTO_INCREMENT PRIMARY KEY, property_type VARCHAR(20) NOT NULL, req_type VARCHAR(10) NOT NULL,
  statename VARCHAR(50) NOT NULL, cityname VARCHAR(50) NOT NULL, category_name VARCHAR(50) NOT NULL, bhk VARCHAR(10) NOT NULL DEFAULT '',
  price DECIMAL(14,2) NOT NULL, description TEXT);
CREATE TABLE buyer (buyer_id INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(100), email VARCHAR(100), mobile VARCHAR(20));

INSERT INTO state VALUES (1, 'Maharashtra'), (2, 'Karnataka'), (3, 'Gujarat');
INSERT INTO city VALUES (1, 'Mumbai', 1), (2, 'Pune', 1), (3, 'Bengaluru', 2), (4, 'Mysuru', 2), (5, 'Ahmedabad', 3), (6, 'Surat', 3);
INSERT INTO property_category VALUES (1, 'Apartment', 'Residential'), (2, 'Independent House', 'Residential'),
  (3, 'Office', 'Commercial'), (4, 'Shop', 'Commercial'), (5, 'Villa', 'Luxurious'), (6, 'Penthouse', 'Luxurious');
